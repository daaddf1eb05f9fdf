using JalveTia.Comp ;

namespace JalveTia.Pool{

    /// <summary>
    /// A behaviour that a Pool_Comp hands out and takes back.
    /// </summary>
    public abstract class Pooled_BehaviorUnit : BaseBehavior, Pool_Unit {

        private Pool_UnitState unitState = new Pool_UnitState ( ) ;

        private Pool_UnitList parentList ;

        public Pool_UnitState state ( ){
            return unitState ;
        }

        public void setParentList ( object parentList ){
            this.parentList = parentList as Pool_UnitList ;
        }

        /// <summary>
        /// Puts the unit back in its list, idle and inactive. A second restore changes nothing.
        /// </summary>
        public virtual void restore ( ){
            if ( parentList != null ){
                parentList.restoreUnit ( this ) ;
            }
            unitState.InPool = Pool_Type.Idle ;
            gameObject.SetActive ( false ) ;
        }
    }
}
