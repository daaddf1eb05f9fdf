using UnityEngine ;

namespace JalveTia.Comp{

    /// <summary>
    /// Base of the game's behaviours: Awake runs OnInitFirst, Start runs OnInitSecond, and Update
    /// runs OnUpdate only once both have run.
    /// </summary>
    public abstract class BaseBehavior : MonoBehaviour{

        protected InitState initState = InitState.NothingInited ;

        protected void Awake ( ){
            OnInitFirst ( ) ;
            initState = InitState.FirstInited ;
        }

        protected void Start ( ){
            OnInitSecond ( ) ;
            initState = InitState.SecondInited ;
        }

        protected void Update ( ){
            if ( initState == InitState.SecondInited ){
                OnUpdate ( ) ;
            }
        }

        protected abstract void OnInitFirst ( ) ;

        protected abstract void OnInitSecond ( ) ;

        protected abstract void OnUpdate ( ) ;
    }
}
