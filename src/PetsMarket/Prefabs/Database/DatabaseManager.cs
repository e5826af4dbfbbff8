using PetsMarket.Model;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Prefabs.Database
{
    /// <summary>
    /// The prefabs that the game code names, loaded from Config/DatabaseManager.
    /// </summary>
    public class DatabaseManager : SingletonScriptableObject<DatabaseManager>
    {
        [SerializeField] private Resource petBoxCageVariant;

        public Resource PetBoxCageVariant => petBoxCageVariant;
    }
}
