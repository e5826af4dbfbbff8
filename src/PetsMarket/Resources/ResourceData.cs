using System;
using PetsMarket.Model;
using UnityEngine;

namespace PetsMarket.Resources
{
    [Serializable]
    public class ResourceData
    {
        [HideInInspector]
        public ResourceType type;
        [HideInInspector]
        public int price;

        /// <summary>
        /// A new resource made from this data, or null when its type has no prefab.
        /// </summary>
        public Resource GetReadyResource()
        {
            return Resource.Construct(this);
        }

        /// <summary>
        /// Looks up the prefab for the stored type each time; null when the type has no configured
        /// prefab.
        /// </summary>
        public Resource Resource
        {
            get
            {
                if (!GameResources.Data.TryGetResource(type, out var prefab)) return null;
                return prefab;
            }
        }
    }
}
