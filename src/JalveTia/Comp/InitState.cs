/*
 * Three initialization stages a component can report, from none to second.
 */
using UnityEngine ;

namespace JalveTia.Comp{

    public enum InitState{
        NothingInited,
        FirstInited,
        SecondInited,
    }
}
