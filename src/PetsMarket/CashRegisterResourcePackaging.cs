/*
 * Packs pet box cages at a cash register in three steps. PreparePetBoxCage creates a new
 * PetBoxCage at the packing place and stores a callback. PreparePetBoxCageToGive then takes one
 * cage variant from the box storage, folds the active cage and marks it packed. GivePackedTo hands
 * that cage to an interactable and clears the packed state. Each step uses the cage the previous
 * one set, so they run in that order. Backlog separately collects AI cashiers passed to Enqueue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Building;
using PetsMarket.Character.AI;
using PetsMarket.Containers;
using PetsMarket.InteractivePlace;
using PetsMarket.Prefabs.Database;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket
{
    public class CashRegisterResourcePackaging : MonoBehaviour
    {
        /// <summary>
        /// The AI cashiers that came to pack; the front one's stack caps how much a sale sells.
        /// </summary>
        public Queue<CharacterAIPresenter> Backlog { get; } = new Queue<CharacterAIPresenter>();

        /// <summary>
        /// The boxes in stock.
        /// </summary>
        public Inventory View => petBoxCageHip.View;

        /// <summary>
        /// A cashier comes to pack; one that is not an AI (the player) adds nothing to the backlog.
        /// </summary>
        public void Enqueue(CharacterAIPresenter presenter, Transform inventoryContainer, Point packingPlace, Point facePoint)
        {
            if (presenter != null)
            {
                Backlog.Enqueue(presenter);
            }
        }

        public void PreparePetBoxCage(Action prepared)
        {
            // Each call replaces the active cage with a new object at the packing place.
            this._activePetBoxCage = new GameObject("ActivePetBoxCage").AddComponent<PetBoxCage>();
            this._activePetBoxCage.transform.position = this.packingPlace.transform.position;
            this._petCageBoxOpened = prepared;
        }

        private void Update()
        {
            if (this._packed)
            {
                // This is re-applied every frame, so the packed cage follows the packing place,
                // offset 0.5 along z.
                this._activePetBoxCage.transform.position =
                    this.packingPlace.transform.position + new Vector3(0f, 0f, 0.5f);
            }
        }

        public void PreparePetBoxCageToGive()
        {
            // Takes one PetBoxCageVariant from the box storage as the packed cage is readied.
            this.petBoxCageHip.Take(DatabaseManager.Instance.PetBoxCageVariant, 1, null);
            (this._activePetBoxCage as PetBoxCage).Fold();
            this._packed = true;
        }

        public void GivePackedTo(IResourceInteractable resInteractable)
        {
            resInteractable.Take(this._activePetBoxCage);
            this._activePetBoxCage = null;
            // After taking the cage, the receiver is moved onto the packing place.
            resInteractable.transform.position = this.packingPlace.transform.position;
            // Clearing the flag stops Update from positioning the cage reference, which is now
            // null.
            this._packed = false;
        }

        [SerializeField] private ResourceStorage petBoxCageHip;

        [SerializeField] private Point packingPlace;

        private Resource _activePetBoxCage;

        private bool _packed;

        private Action _petCageBoxOpened;
    }
}
