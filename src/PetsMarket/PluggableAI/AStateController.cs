using UnityEngine;

namespace PetsMarket.PluggableAI
{
    /// <summary>
    /// T is the concrete controller type, so states and actions receive it without casting.
    /// </summary>
    public abstract class AStateController<T> : MonoBehaviour where T : AStateController<T>
    {
        [SerializeField] protected State<T> currentState;
        [SerializeField] protected State<T> remainState;

        public State<T> CurrentState => currentState;

        void Start()
        {
            if (currentState != null)
                currentState.OnBegin((T) this);
        }

        void Update()
        {
            if (currentState != null)
                currentState.UpdateState((T) this);
        }

        /// <summary>
        /// Going to remainState keeps the current state; any other state, the current one too, is
        /// left and begun anew.
        /// </summary>
        public void TransitionToState(State<T> nextState)
        {
            if (nextState == remainState)
                return;
            if (currentState != null)
                currentState.OnExit((T) this);
            currentState = nextState;
            currentState.OnBegin((T) this);
        }

        protected virtual void OnDrawGizmos()
        {
        }
    }
}
