using PetsMarket.Character.AI;
using PetsMarket.Character.AI.States;
using UnityEngine;

namespace PetsMarket.InteractivePlace
{
    [RequireComponent(typeof(BoxCollider))]
    public class MarketExitPlace : MonoBehaviour
    {
        private int responseLayer;

        private void Awake()
        {
            // The exit reacts only to colliders that share this object's own layer.
            responseLayer = GetComponent<BoxCollider>().gameObject.layer;
        }

        private void OnTriggerEnter(Collider inputCollider)
        {
            if (inputCollider.gameObject.layer == responseLayer)
            {
                // Assumes every collider on that layer has a CharacterAIPresenter and moves it to
                // FinishedState.
                inputCollider.GetComponent<CharacterAIPresenter>().CharacterAIStateMachine.SetState(new FinishedState(inputCollider.GetComponent<CharacterAIPresenter>().CharacterAIView, inputCollider.GetComponent<CharacterAIPresenter>().CharacterAIModel));
            }
        }
    }
}
