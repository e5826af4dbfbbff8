/*
 * Passes this transform and the movementArea collider to any InteractivePlace that enters this
 * trigger, and calls ExitFromPointArea with this transform when it leaves. Colliders without an
 * InteractivePlace are ignored.
 */
using PetsMarket.InteractivePlace;
using UnityEngine;

namespace PetsMarket
{
    public class PetCageTrigger : MonoBehaviour
    {
        private void OnTriggerEnter(Collider inputCollider)
        {
            // The component is looked up only on the entering collider's own object.
            InteractivePlace.InteractivePlace component = inputCollider.GetComponent<InteractivePlace.InteractivePlace>();
            if (component != null)
            {
                component.EnterToPointArea(transform, movementArea);
            }
        }

        private void OnTriggerExit(Collider inputCollider)
        {
            InteractivePlace.InteractivePlace component = inputCollider.GetComponent<InteractivePlace.InteractivePlace>();
            if (component != null)
            {
                component.ExitFromPointArea(transform);
            }
        }

        [SerializeField] private Collider movementArea;
    }
}
