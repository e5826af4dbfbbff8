/*
 * Pairs a decision with the state to enter when it returns true or false.
 */
using System;

namespace PetsMarket.PluggableAI
{
    [Serializable]
    public class Transition<T> where T : AStateController<T>
    {
        #region Fields

        public Decision<T> decision;
        public State<T> succeedState;
        public State<T> failState;

        #endregion
    }
}
