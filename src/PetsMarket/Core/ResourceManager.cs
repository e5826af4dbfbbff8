using PetsMarket.Building;
using UnityEngine;

namespace PetsMarket.Core
{
    /// <summary>
    /// Sits on the SupermarketController and gives out the market's storages.
    /// </summary>
    public class ResourceManager : MonoBehaviour
    {
        [SerializeField] private ResourceStorage cashRegister;

        /// <summary>
        /// The storage of the cash register's money.
        /// </summary>
        public ResourceStorage CashRegister()
        {
            return cashRegister;
        }
    }
}
