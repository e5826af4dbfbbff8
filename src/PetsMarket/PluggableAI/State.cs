using System;
using UnityEngine;
using PetsMarket.Common.Injection;

namespace PetsMarket.PluggableAI
{
    /// <summary>
    /// As a ScriptableObject asset, one instance is shared by every controller that references it,
    /// so per-character data belongs on the controller.
    /// </summary>
    public abstract class State<T> : ScriptableObject where T : AStateController<T>
    {
        public Action<T>[] actions;
        public Transition<T>[] transitions;
        public Color gizmosColor;

        public void UpdateState(T controller)
        {
        }

        public void OnBegin(T controller)
        {
        }

        public void OnExit(T controller)
        {
        }

        private void DoActions(T controller)
        {
        }

        private void CheckTransitions(T controller)
        {
        }
    }
}
