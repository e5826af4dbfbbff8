using UnityEngine;

namespace PetsMarket.InteractivePlace
{
    /// <summary>
    /// Something that a cage's trigger puts in the cage's area and lets out again; the area is
    /// named by the trigger's transform.
    /// </summary>
    public interface InteractivePlace
    {
        void EnterToPointArea(Transform point, Collider movementArea);
        void ExitFromPointArea(Transform point);
    }
}
