/*
 * Hides target at start and shows it only while a collider tagged responseTag, "Player" by
 * default, is inside this trigger.
 */
using UnityEngine;

namespace PetsMarket
{
	[RequireComponent(typeof(Collider))]
	public class ObjectVisibilityControllerTrigger : MonoBehaviour
	{
		private void Awake()
		{
			target.SetActive(false);
		}

		private void OnTriggerEnter(Collider inputCollider)
		{
			if (inputCollider.CompareTag(responseTag))
			{
				target.SetActive(true);
			}
		}

		private void OnTriggerExit(Collider inputCollider)
		{
			if (inputCollider.CompareTag(responseTag))
			{
				// Any tagged collider leaving hides it, even if another tagged one is still
				// inside.
				target.SetActive(false);
			}
		}

        [SerializeField] private string responseTag = "Player";

        [SerializeField] private GameObject target;
    }
}
