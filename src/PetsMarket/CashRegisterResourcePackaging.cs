using System;
using System.Linq;
using PetsMarket.Building;
using PetsMarket.InteractivePlace;
using PetsMarket.Prefabs.Database;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket
{
    public class CashRegisterResourcePackaging : MonoBehaviour
    {
        public void PreparePetBoxCage(Action prepared)
        {
            // Each call creates a new box and overwrites the reference to any earlier one.
            this._activePetBoxCage = new GameObject("ActivePetBoxCage").AddComponent<PetBoxCage>();
            this._activePetBoxCage.transform.position = this.packingPlace.transform.position;
            this._petCageBoxOpened = prepared;
        }

        private void Update()
        {
            bool flag = this._packed;
            // While packed, the box is pinned every frame 0.5 units along +z from the packing
            // place, so it follows packingPlace if that moves.
            if (flag)
            {
                this._activePetBoxCage.transform.position =
                    this.packingPlace.transform.position + new Vector3(0f, 0f, 0.5f);
            }
        }

        public void PreparePetBoxCageToGive()
        {
            // Takes one box from the storage before folding; the cast needs _activePetBoxCage to
            // be set by PreparePetBoxCage first.
            this.petBoxCageHip.Take(DatabaseManager.Instance.PetBoxCageVariant, 1, null);
            (this._activePetBoxCage as PetBoxCage).Fold();
            this._packed = true;
        }

        public void GivePackedTo(IResourceInteractable resInteractable)
        {
            // The receiver takes the box; the reference is then cleared and _packed reset so
            // Update stops moving it.
            resInteractable.TakeResource(this._activePetBoxCage);
            this._activePetBoxCage = null;
            resInteractable.transform.position = this.packingPlace.transform.position;
            this._packed = false;
        }

        [SerializeField] private ResourceStorage petBoxCageHip;

        [SerializeField] private Point packingPlace;

        private Resource _activePetBoxCage;

        private bool _packed;

        private Action _petCageBoxOpened;
    }
}
