using UnityEngine;
using PetsMarket.Common.Injection;

namespace PetsMarket.PluggableAI
{
    /// <summary>
    /// T is the concrete controller type, so states and actions receive it without casting.
    /// </summary>
    public abstract class AStateController<T> : MonoBehaviour where T : AStateController<T>
    {
        [SerializeField] protected State<T> currentState;
        [SerializeField] protected State<T> remainState;

        void Start()
        {
        }

        void Update()
        {
        }

        public void TransitionToState(State<T> nextState)
        {
        }

        protected virtual void OnDrawGizmos()
        {
        }
    }
}
