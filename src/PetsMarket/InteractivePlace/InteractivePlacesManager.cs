/*
 * Holds the scene references to the market exit, the pet cages and the cash registers behind a
 * static instance. At startup it marks each Purchase recorded in the save as bought. Execution
 * order -1300 runs this Awake before Root and before scripts with default order.
 */
using PetsMarket.Building;
using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.InteractivePlace
{
    [DefaultExecutionOrder(-1300)]
    public class InteractivePlacesManager : MonoBehaviour
    {
        public static InteractivePlacesManager Instance;

        [SerializeField] public Point marketExitPoint;
        [SerializeField] public List<PetCage> petCages;
        [SerializeField] public CashRegister[] cashRegisters;
        
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            else
            {
                // Destroys only this component of a second manager, and Init below still runs for
                // it.
                Destroy(this);
            }
            
            Init();
        }

        /// <summary>
        /// Spots bought in an earlier start are marked bought before their own Awake hides them.
        /// </summary>
        private void Init()
        {
            foreach (Purchase purchase in FindObjectsOfType<Purchase>())
            {
                if (Save.HasPurchase(purchase.InstanceID))
                {
                    purchase.IsBought = true;
                }
            }
        }

        /// <summary>
        /// Searches the scene again on every read.
        /// </summary>
        public PetCageBuilding[] Buildings => FindObjectsOfType<PetCageBuilding>();
    }
}
