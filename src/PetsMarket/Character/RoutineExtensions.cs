using System;
using System.Collections;
using UnityEngine;

namespace PetsMarket.Character
{
    public static class RoutineExtensions
    {
        /// <summary>
        /// Runs the action after that many seconds, on the behaviour's own coroutines.
        /// </summary>
        public static Coroutine StartWaitingForRoutine(this MonoBehaviour behaviour, float seconds, Action action)
        {
            return behaviour.StartCoroutine(WaitFor(seconds, action));
        }

        /// <summary>
        /// The routine that waits that many seconds, then runs the action.
        /// </summary>
        public static IEnumerator WaitFor(float seconds, Action action)
        {
            yield return new WaitForSeconds(seconds);
            action();
        }
    }
}
