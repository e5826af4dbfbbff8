/*
 * Exposes trigger entries as an event that carries the Collider that entered.
 */
using System;
using UnityEngine;

namespace PetsMarket
{
	public interface ITriggerable
	{
		event Action<Collider> TriggerEnter;
	}
}
