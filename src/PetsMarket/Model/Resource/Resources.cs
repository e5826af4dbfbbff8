/*
 * Holds resource prefabs that are set in the inspector: one for money and one for each listed pet
 * breed. It maps a resource type to the prefab that should represent it.
 */
using PetsMarket.Resources;
using System;
using UnityEngine;

namespace PetsMarket.Model.Resource
{
    [Serializable]
    public class Resources
    {
        public PetsMarket.Resources.Resource moneyPack;

        [Header("Reptiles")]
        public PetsMarket.Resources.Resource iguanaChild;
        public PetsMarket.Resources.Resource turtleChild;
        [Header("Cats")]
        public PetsMarket.Resources.Resource persianChild;
        public PetsMarket.Resources.Resource siameseChild;
        public PetsMarket.Resources.Resource tigerChild;
        public PetsMarket.Resources.Resource whiteChild;
        [Header("Dogs")]
        public PetsMarket.Resources.Resource yellowChild;
        public PetsMarket.Resources.Resource pudelChild;
        public PetsMarket.Resources.Resource dalmatianChild;
        public PetsMarket.Resources.Resource mopsChild;

        /// <summary>
        /// Money is checked first, so a money type never reaches the breed switch. Every other
        /// type, including feed and wildcards, is resolved by its pet's breed alone. A feed type
        /// whose pet breed is listed therefore gets that pet's prefab.
        /// </summary>
        public PetsMarket.Resources.Resource GetResource(ResourceType type)
        {
            if (type.type == ResourceType.Type.Money) return moneyPack;

            // Unlisted pets give null.
            switch (type.pet.Breed)
            {
                case PetType.Iguana: return iguanaChild;
                case PetType.Turtle: return turtleChild;
                case PetType.PersianCat: return persianChild;
                case PetType.SiameseCat: return siameseChild;
                case PetType.TigerCat: return tigerChild;
                case PetType.WhiteCat: return whiteChild;
                case PetType.YellowDog: return yellowChild;
                case PetType.PudelDog: return pudelChild;
                case PetType.DalmatianDog: return dalmatianChild;
                case PetType.MopsDog: return mopsChild;
                default: break;
            }
            return null;
        }
    }
}
