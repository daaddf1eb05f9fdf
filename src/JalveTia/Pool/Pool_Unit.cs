/*
 * Declares idle and work pool types and a contract for pooled units.
 */
namespace JalveTia.Pool{
    public enum Pool_Type{
        Idle ,
        Work
    }

    public interface Pool_Unit {

        Pool_UnitState state () ;

        void setParentList ( object parentList ) ;

        void restore ( ) ;

    }


}
