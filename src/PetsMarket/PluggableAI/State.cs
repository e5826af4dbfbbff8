/*
 * A state stored as a ScriptableObject asset. On each controller Update it runs every action's Act
 * in array order, then checks every transition in order. OnBegin and OnExit forward to the actions
 * in the same order.
 */
using System;
using UnityEngine;

namespace PetsMarket.PluggableAI
{
    public abstract class State<T> : ScriptableObject where T : AStateController<T>
    {
        public Action<T>[] actions;
        public Transition<T>[] transitions;
        public Color gizmosColor;

        public void UpdateState(T controller)
        {
            // Actions run before transitions, so this frame's actions still belong to the old
            // state.
            DoActions(controller);
            CheckTransitions(controller);
        }

        public void OnBegin(T controller)
        {
            foreach (Action<T> action in actions)
                action.OnBegin(controller);
        }

        public void OnExit(T controller)
        {
            foreach (Action<T> action in actions)
                action.OnExit(controller);
        }

        private void DoActions(T controller)
        {
            foreach (Action<T> action in actions)
                action.Act(controller);
        }

        /// <summary>
        /// Each transition goes to its succeed or fail state as its decision says.
        /// </summary>
        private void CheckTransitions(T controller)
        {
            // All transitions are checked, even after one has moved the controller, so a later one
            // can switch state again; a target equal to remainState changes nothing.
            foreach (Transition<T> transition in transitions)
                controller.TransitionToState(transition.decision.Decide(controller) ? transition.succeedState : transition.failState);
        }
    }
}
