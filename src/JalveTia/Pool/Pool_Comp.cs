using System ;
using System.Collections.Generic ;
using UnityEngine ;

namespace JalveTia.Pool{

    /// <summary>
    /// Holds one list of units for each unit type.
    /// </summary>
    public class Pool_Comp : MonoBehaviour {

        private Dictionary<Type, Pool_UnitList> lists = new Dictionary<Type, Pool_UnitList> ( ) ;

        public Pool_UnitList<T> getList<T> ( ) where T : Pooled_BehaviorUnit {
            Pool_UnitList list ;
            if ( !lists.TryGetValue ( typeof ( T ), out list ) ){
                list = new Pool_UnitList<T> ( this ) ;
                lists[typeof ( T )] = list ;
            }
            return (Pool_UnitList<T>)list ;
        }

        public T takeUnit<T> ( ) where T : Pooled_BehaviorUnit {
            return getList<T> ( ).takeUnit ( ) ;
        }
    }

    public class Pool_UnitList {

        protected List<Pooled_BehaviorUnit> idleList = new List<Pooled_BehaviorUnit> ( ) ;

        protected List<Pooled_BehaviorUnit> workList = new List<Pooled_BehaviorUnit> ( ) ;

        public void restoreUnit ( Pooled_BehaviorUnit unit ){
            if ( workList.Remove ( unit ) ){
                idleList.Add ( unit ) ;
            }
        }
    }

    /// <summary>
    /// The units of one type, made from one template under the pool's object.
    /// </summary>
    public class Pool_UnitList<T> : Pool_UnitList where T : Pooled_BehaviorUnit {

        private Pool_Comp pool ;

        private GameObject template ;

        public Pool_UnitList ( Pool_Comp pool ){
            this.pool = pool ;
        }

        public void setTemplate ( GameObject template ){
            this.template = template ;
        }

        /// <summary>
        /// Hands back an idle unit, or a new one from the template; either is active and at work.
        /// </summary>
        public T takeUnit ( ){
            T unit ;
            if ( idleList.Count > 0 ){
                unit = (T)idleList[0] ;
                idleList.RemoveAt ( 0 ) ;
            }
            else{
                unit = UnityEngine.Object.Instantiate ( template, pool.transform ).GetComponent<T> ( ) ;
                unit.setParentList ( this ) ;
            }
            workList.Add ( unit ) ;
            unit.state ( ).InPool = Pool_Type.Work ;
            unit.gameObject.SetActive ( true ) ;
            return unit ;
        }
    }
}
