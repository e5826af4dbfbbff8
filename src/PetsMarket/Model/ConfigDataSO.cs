/*
 * A config asset, loaded as a singleton, that exposes one serialized data object of type T for
 * reading.
 */
using UnityEngine;

namespace PetsMarket.Model
{
    public class ConfigDataSO<T> : SingletonScriptableObject<ConfigDataSO<T>> where T : IConfigData
    {
        [SerializeField] protected T _data;

        public T Data => _data;
    }
}
