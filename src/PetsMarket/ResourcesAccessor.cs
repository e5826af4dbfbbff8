/*
 * ResourcesAccessor.Icons hands out the ResourceIcons singleton asset, whose GetIcon searches its
 * serialized list for an entry whose type matches by ResourceType.Compare.
 */
using System;
using System.Collections.Generic;
using PetsMarket.Model;
using UnityEngine;

namespace PetsMarket
{
    public static class ResourcesAccessor
    {
        public static ResourceIcons Icons => ResourceIcons.Instance;
    }

    /// <summary>
    /// The icon of each resource type, loaded from Config/ResourceIcons.
    /// </summary>
    public class ResourceIcons : SingletonScriptableObject<ResourceIcons>
    {
        [SerializeField] private List<ResourceIcon> icons;

        public ResourceIcon GetIcon(ResourceType type)
        {
            // With no match, List.Find gives null; when several entries match, the first in list
            // order wins.
            return icons.Find(icon => ResourceType.Compare(icon.resourceType, type));
        }
    }

    [Serializable]
    public class ResourceIcon
    {
        public ResourceType resourceType;
        public Material Material;
    }
}
