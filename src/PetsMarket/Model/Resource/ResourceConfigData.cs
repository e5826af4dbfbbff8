/*
 * Groups tuning for resource objects: a maximum height, movement speed, a distance threshold, a
 * default price, a nested Resources object and a radius randomness percentage, all editable in the
 * Inspector.
 */
using System;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Model.Resource
{
    [Serializable]
    public class ResourceConfigData : IConfigData
    {
        #region Fields

        [TextArea(1, 3)]
        [SerializeField] private string heightMaxDescription;
        public  float heightMax;

        [Space]
        public float movementSpeed;
        
        [Space, TextArea(1, 3)]
        [SerializeField] private string distanceToFixDescription;
        public  float distanceToFix;

        [Space]
        public int defaultPrice;

        [Space]
        public Resources resources;

        [Space]
        public float radiusRandomityPercentage;

        #endregion

        public float RadiusRandomityPercentage => radiusRandomityPercentage;
    }
}
