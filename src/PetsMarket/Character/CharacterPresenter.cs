using PetsMarket.Containers;
using PetsMarket.Containers.AI;
using PetsMarket.Containers.Storage;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Model.Character;
using PetsMarket.Model.Resource;
using PetsMarket.Utilities;
using PetsMarket.Common.Injection;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Character
{
    /// <summary>
    /// Serialized fields are set per prefab in the inspector, so prefabs of one subclass can differ
    /// in resource and person type.
    /// </summary>
    public abstract class CharacterPresenter : MonoBehaviour, IResourceInteractable
    {
        [SerializeField]
        private Transform stackInventoryContainer;
        
        [SerializeField]
        protected ResourceType resourceType;
        
        [SerializeField]
        private PersonType personType;

        [SerializeField]
        private Inventory.CollectioningType collectioningType;

        protected Inventory _stackInventory;
        protected Model.Character.CharacterConfigData _data;

        public PersonType PersonType => default;

        public virtual ResourceType ResourceType => default;
        public virtual bool HasMoney => default;

        public bool StackEmpty => default;
        public bool StackFull => default;

        public virtual void Init(Model.Character.CharacterConfigData data)
        {
        }

        public void SetResourceType(ResourceType type)
        {
        }

        /// <summary>
        /// Only this overload is virtual; the parameterless Give below cannot be overridden.
        /// </summary>
        public virtual Resources.Resource Give(ResourceType resourceType)
        {
            return null;
        }

        public Resources.Resource Give()
        {
            return null;
        }

        public virtual void Take(Resources.Resource resource)
        {
        }

        public virtual void TakeForce(Resources.Resource resource)
        {
        }

        public virtual bool CanTake(ResourceType type)
        {
            return default;
        }

        public virtual bool NeedMoreResources()
        {
            return default;
        }

        public virtual bool NotCompatibleOrInventoryFull(ResourceType type)
        {
            return default;
        }

        public virtual bool CanGive(ResourceType type)
        {
            return default;
        }

        /// <summary>
        /// Unlike CanGive(ResourceType), this overload is not virtual.
        /// </summary>
        public bool CanGive()
        {
            return default;
        }
        
        public virtual void OnPaymentCompleted() { }

        /// <summary>
        /// Matches only the exact configured resourceType; subclasses can override this to accept
        /// other types.
        /// </summary>
        public virtual bool Compatible(ResourceType type) => resourceType == type;

        public virtual void OnPayment() { }

        public virtual void OnPaymentStarted() { }

        public virtual void OnResourceStorageEmpty() { }
        
        public virtual void Upset() { }
    }
}
