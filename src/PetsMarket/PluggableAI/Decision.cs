/*
 * Base asset for AI checks: Decide returns a bool for a controller.
 */
#region Using Directives

using UnityEngine;

#endregion


namespace PetsMarket.PluggableAI
{
    public abstract class Decision<T> : ScriptableObject 
        where T: AStateController<T>
    {
        public abstract bool Decide(T controller);
    }
}
