using UnityEngine;

namespace PetsMarket
{
    public static class PlayableTimerUtility
    {
        /// <summary>
        /// Takes a routine that started; one that could not start (null) is not taken.
        /// </summary>
        public static bool TryHandle(Coroutine routine)
        {
            return routine != null;
        }
    }
}
