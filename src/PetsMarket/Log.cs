/*
 * Logs a message to the console inside red rich-text color tags.
 */
using UnityEngine;

namespace PetsMarket
{
    public static class Log
    {
        public static void Red(string message)
        {
            Debug.Log("<color=red>" + message + "</color>");
        }
    }
}
