using System;
using PetsMarket.Containers;
using PetsMarket.Model;
using PetsMarket.Resources;

namespace PetsMarket.Building
{
    /// <summary>
    /// What other parts of the market do with a storage's stock.
    /// </summary>
    public partial class ResourceStorage
    {
        public Inventory View => _inventory;

        private void IncreaseSlotsCount(int count)
        {
            _inventory.IncreaseSlotsCount(count);
        }

        /// <summary>
        /// Adds that many money packs to the storage.
        /// </summary>
        public void Deposite(int amount)
        {
            for (int i = 0; i < amount; i++)
            {
                PutResourceAndMove(Resource.Construct(new ResourceData { type = ResourceType.Money }));
            }
        }

        /// <summary>
        /// Takes up to amount ready resources of the variant's type (any type without a variant)
        /// out of the storage and hands each one to taken, or uses it up when taken is null.
        /// </summary>
        public void Take(Resource variant, int amount, Action<Resource> taken)
        {
            for (int i = 0; i < amount; i++)
            {
                Resource resource = _inventory.PopResource(variant == null ? null : variant.Type);
                if (resource == null)
                {
                    return;
                }
                if (taken != null)
                {
                    taken(resource);
                }
                else
                {
                    resource.Destroy();
                }
            }
        }
    }
}
