/*
 * Snaps the object back to where it started once it has moved distanceToReset or more toward
 * negative z.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResetPosition : MonoBehaviour
{
	private void Start()
	{
		this.startPosition = base.transform.position;
	}

	private void Update()
	{
		if (this.startPosition.z - base.transform.position.z >= this.distanceToReset)
		{
			base.transform.position = this.startPosition;
		}
	}

	public float distanceToReset;

	private Vector3 startPosition;
}
