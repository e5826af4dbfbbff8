/*
 * Removes shoppers leaving the market. A collider on this object's layer that enters the box
 * trigger has its shopping marked complete and its GameObject destroyed.
 */
using PetsMarket.Character.AI;
using UnityEngine;

namespace PetsMarket.InteractivePlace
{
    [RequireComponent(typeof(BoxCollider))]
    public class MarketExitPlace : MonoBehaviour
    {
        private int responseLayer;

        private void Awake()
        {
            // Only objects on the exit's own layer are handled; colliders on any other layer pass
            // through.
            responseLayer = GetComponent<BoxCollider>().gameObject.layer;
        }

        private void OnTriggerEnter(Collider inputCollider)
        {
            if (inputCollider.gameObject.layer == responseLayer)
            {
                // Assumes every collider on that layer has a CharacterAIPresenter: it is finished
                // and goes.
                inputCollider.GetComponent<CharacterAIPresenter>().OnShoppingTasksCompleted();
                Destroy(inputCollider.gameObject);
            }
        }
    }
}
