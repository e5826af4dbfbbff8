using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.Building
{
	public class PetCage : MonoBehaviour
	{
		/// <summary>
		/// Filled in the inspector.
		/// </summary>
		[SerializeField]
		private List<Purchase> petFactoryPurchases;

		[SerializeField]
		private ResourceStorage resourceStorage;

		/// <summary>
		/// The setter is private, so only PetCage itself can change Unlocked.
		/// </summary>
		public bool Unlocked
		{
			get;
			private set;
		}

		public ResourceStorage ResourceStorage => null;

		private void Awake()
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}
	}
}
