using System;
using System.Collections.Generic;
using PetsMarket.Containers;
using PetsMarket.Model;
using PetsMarket.Model.Resource;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket
{
    /// <summary>
    /// Saved progress and the pooled resource samples, shared by the whole market.
    /// </summary>
    public static class Storage
    {
        public static class Progress
        {
            /// <summary>
            /// The saved inventory of the storage GameObject with that name: its slots are the
            /// Points under that GameObject, it is loaded from its file when first asked for in a
            /// scene, and saves itself whenever it changes.
            /// </summary>
            public static readonly Lookup<string, Inventory> StoragesInventories = new Lookup<string, Inventory>(LoadInventory);

            public static readonly SavedFlag StorageWasVisited = new SavedFlag(nameof(StorageWasVisited));

            private static readonly Dictionary<string, KeyValuePair<Transform, Inventory>> _inventories = new Dictionary<string, KeyValuePair<Transform, Inventory>>();

            private static Inventory LoadInventory(string name)
            {
                if (!_inventories.TryGetValue(name, out var saved) || saved.Key == null)
                {
                    Transform container = GameObject.Find(name).transform;
                    CommonConfigData data = ConfigDataSO<CommonConfigData>.Instance.Data;
                    var inventory = new Inventory(container, data.SlotsNumber, data.TimeToGetOrGiveResource, null);
                    inventory.Load();
                    inventory.Updated += inventory.Save;
                    saved = new KeyValuePair<Transform, Inventory>(container, inventory);
                    _inventories[name] = saved;
                }
                return saved.Value;
            }
        }

        public static class ResourcesPool
        {
            /// <summary>
            /// The configured prefab of each resource type is its pooled sample.
            /// </summary>
            public static readonly Lookup<ResourceType, Resource> Pool = new Lookup<ResourceType, Resource>(delegate (ResourceType type)
            {
                GameResources.Data.TryGetResource(type, out Resource prefab);
                return prefab;
            });
        }

        public class Lookup<TKey, TValue>
        {
            private readonly Func<TKey, TValue> _get;

            public Lookup(Func<TKey, TValue> get)
            {
                _get = get;
            }

            public TValue this[TKey key] => _get(key);
        }

        /// <summary>
        /// A flag kept in PlayerPrefs under its key.
        /// </summary>
        public class SavedFlag
        {
            private readonly string _key;

            public SavedFlag(string key)
            {
                _key = key;
            }

            public bool SavedValue
            {
                get => PlayerPrefs.GetInt(_key) == 1;
                set => PlayerPrefs.SetInt(_key, value ? 1 : 0);
            }

            public void Save()
            {
                PlayerPrefs.Save();
            }
        }
    }
}
