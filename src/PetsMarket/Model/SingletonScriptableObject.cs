/*
 * Lazily loads the asset from the Resources folder at Config/ plus the type name, then caches it
 * in a static field. Each closed generic type gets its own field.
 */
using UnityEngine;

namespace PetsMarket.Model
{
    public abstract class SingletonScriptableObject<T> : ScriptableObject where T : ScriptableObject
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                // Uses Unity's overloaded null test, so a destroyed asset also triggers a reload.
                if (!_instance)
                    _instance = UnityEngine.Resources.Load<T>("Config/" + typeof(T).Name);
                return _instance;
            }
        }
    }
}
