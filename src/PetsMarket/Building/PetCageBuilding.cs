using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.Building
{
    /// <summary>
    /// A building of pet cages; customers take pets from its unlocked ones.
    /// </summary>
    public class PetCageBuilding : MonoBehaviour
    {
        [SerializeField] private List<PetCage> cages;

        public List<PetCage> AvailableCages => cages.FindAll(cage => cage.Unlocked);

        public bool CanTake()
        {
            return AvailableCages.Count > 0;
        }
    }
}
