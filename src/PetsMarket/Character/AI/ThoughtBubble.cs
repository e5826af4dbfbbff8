using UnityEngine;

namespace PetsMarket.Character.AI
{
    /// <summary>
    /// The bubble over a waiting customer: displayed while its GameObject is active.
    /// </summary>
    public class ThoughtBubble : MonoBehaviour
    {
        public bool Displayed => gameObject.activeSelf;
    }
}
