using System.Collections.Generic ;
using UnityEngine ;

namespace JalveTia.Comp{

    /// <summary>
    /// One object of a given name holding a component, made on the first call and the same one after.
    /// </summary>
    public static class Singletons{

        static Dictionary<string, Component> singletons = new Dictionary<string, Component> ( ) ;

        public static T Get<T> ( string name ) where T : Component, new ( ){
            Component comp ;
            if ( !singletons.TryGetValue ( name, out comp ) || comp == null ){
                comp = new GameObject ( name ).AddComponent<T> ( ) ;
                singletons[name] = comp ;
            }
            return (T)comp ;
        }
    }
}
