/*
 * A pluggable step of a State: Act runs each frame, OnBegin on entering, OnExit on leaving.
 */
using System;
using UnityEngine;

namespace PetsMarket.PluggableAI
{
    public abstract class Action<T> : ScriptableObject where T : AStateController<T>
    {
        public virtual void Act(T controller) { }
        public virtual void OnBegin(T controller) { }
        public virtual void OnExit(T controller) { }
    }
}
