using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.Building
{
	/// <summary>
	/// A cage is the point customers walk to for a pet, and the storage the pets wait in.
	/// </summary>
	public class PetCage : Point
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

		public ResourceStorage ResourceStorage => resourceStorage;

		/// <summary>
		/// The customer the cage is kept for, if any.
		/// </summary>
		public Character.AI.CharacterAIPresenter PresenterTarget { get; set; }

		private void Awake()
		{
			SetTransform(transform);
			OnPurchaseUnlocked();
		}

		private void OnEnable()
		{
			petFactoryPurchases.ForEach(purchase => purchase.Unlocked += OnPurchaseUnlocked);
		}

		private void OnDisable()
		{
			petFactoryPurchases.ForEach(purchase => purchase.Unlocked -= OnPurchaseUnlocked);
		}

		/// <summary>
		/// The cage opens once the factories that fill it are all bought.
		/// </summary>
		private void OnPurchaseUnlocked()
		{
			Unlocked = petFactoryPurchases.TrueForAll(purchase => purchase.IsBought);
		}
	}
}
