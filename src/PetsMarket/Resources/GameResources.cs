using PetsMarket.Model;
using PetsMarket.Model.Resource;

namespace PetsMarket.Resources
{
    /// <summary>
    /// Reads the resource config asset: one config serves every resource, and its prefabs are
    /// looked up by type.
    /// </summary>
    public class GameResources
    {
        public static readonly GameResources Data = new GameResources();

        private static ResourceConfigData Config => ConfigDataSO<ResourceConfigData>.Instance.Data;

        public ResourceConfigData GetResource(ResourceType type)
        {
            return Config;
        }

        public bool TryGetResource(ResourceType type, out Resource prefab)
        {
            prefab = Config.resources.GetResource(type);
            return prefab != null;
        }
    }
}
