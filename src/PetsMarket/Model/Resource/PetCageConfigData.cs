/*
 * Holds Inspector-edited settings for pet cage motion: a Vector2 movement rate with a note, plus
 * movement and rotation values. The speed property returns movementSeed.
 */
using System;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Model.Resource
{
    [Serializable]
    public class PetCageConfigData : IConfigData
    {
        #region Fields

        [Space]
        [TextArea(1, 3)]
        [SerializeField] private string movementRateDescription;
        public Vector2 movementRate;
        
        [Space]
        public  float movementSeed;
        public  float rotationSeed; 

        #endregion

        public float speed => movementSeed;
    }
}
