namespace JalveTia.Pool{

    /// <summary>
    /// Whether a unit waits idle in its pool or is at work.
    /// </summary>
    public class Pool_UnitState {

        public Pool_Type InPool = Pool_Type.Idle ;

    }
}
