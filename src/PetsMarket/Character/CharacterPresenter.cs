/*
 * A character that carries a stack of resources and trades them with other IResourceInteractable
 * parties. Start hands the shared character config to Init, which builds the stack inventory and
 * the animation system. Every member that reads the stack needs Init to have run first. Give, Take
 * and the Can checks forward to that inventory. TakePlace runs a sale between this cashier, a
 * customer and a cash register, calling virtual hooks that do nothing here.
 */
using System;
using PetsMarket.Containers;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Model.Character;
using PetsMarket.Model.Resource;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Character
{
    public abstract class CharacterPresenter : MonoBehaviour, IResourceInteractable
    {
        [SerializeField]
        private Transform stackInventoryContainer;
        
        /// <summary>
        /// Own type: Compatible reads it, and ResourceType falls back to it when the stack is
        /// empty; SetResourceType keeps it and the inventory's type together.
        /// </summary>
        [SerializeField]
        protected ResourceType resourceType;
        
        [SerializeField]
        private PersonType personType;

        [SerializeField]
        private Inventory.CollectioningType collectioningType;

        /// <summary>
        /// Null until Init runs, so the stack members below fail if they are used earlier.
        /// </summary>
        protected Inventory _stackInventory;
        protected Model.Character.CharacterConfigData _data;
        protected CharacterAnimationSystem animationSystem;

        public PersonType PersonType => personType;

        /// <summary>
        /// The type of the ready resource on top of the stack, or the character's own type when it
        /// carries none.
        /// </summary>
        public virtual ResourceType ResourceType => _stackInventory.GetResource()?.Type ?? resourceType;
        public virtual bool HasMoney => _stackInventory.HasResource(ResourceType.Money);

        public bool StackEmpty => _stackInventory.Empty;
        public bool StackFull => _stackInventory.Full;

        /// <summary>
        /// Pawn, ResPointSetup and CollectResource all hand back this object itself.
        /// </summary>
        public CharacterPresenter Pawn => this;

        /// <summary>
        /// Storages serve only pawns that move; the player is moved by its user at any time.
        /// </summary>
        public virtual bool IsMove => true;

        public Component ResPointSetup => this;

        public Inventory View => _stackInventory;

        /// <summary>
        /// Raised when the character pays.
        /// </summary>
        public event Action<IResourceInteractable> ResourceInteraction;

        /// <summary>
        /// Characters in the scene start with the character config; customers get theirs from the
        /// spawner instead.
        /// </summary>
        protected void Start()
        {
            Init(ConfigDataSO<Model.Character.CharacterConfigData>.Instance.Data);
        }

        public virtual void Init(Model.Character.CharacterConfigData data)
        {
            _data = data;
            // Capacity and pickup time come from the config passed in, not from the scene.
            _stackInventory = new Inventory(stackInventoryContainer, data.inventoryCapacity, data.pickupTime, null);
            animationSystem = new WorkerAnimationSystem(GetComponent<Animator>());
        }

        public void SetResourceType(ResourceType type)
        {
            resourceType = type;
            _stackInventory.SetResourceType(type);
        }

        public IResourceInteractable CollectResource()
        {
            return this;
        }

        public virtual Resources.Resource Give(ResourceType resourceType)
        {
            return _stackInventory.PopResource(resourceType);
        }

        public Resources.Resource Give()
        {
            return _stackInventory.PopResource();
        }

        public virtual void Take(Resources.Resource resource)
        {
            _stackInventory.PutResourceAndMove(resource);
        }

        public virtual void TakeForce(Resources.Resource resource)
        {
            _stackInventory.PutResourceAndMoveForce(resource);
        }

        public virtual bool CanTake(ResourceType type)
        {
            // Takes only a compatible type and only while there is room; a full stack gives false
            // for any type.
            return !NotCompatibleOrInventoryFull(type);
        }

        public virtual bool NeedMoreResources()
        {
            // Any free slot means more is wanted, whatever the type.
            return !StackFull;
        }

        public virtual bool NotCompatibleOrInventoryFull(ResourceType type)
        {
            // Uses the inventory's own compatibility check, not this class's Compatible.
            return !_stackInventory.Compatible(type) || StackFull;
        }

        public virtual bool CanGive(ResourceType type)
        {
            return _stackInventory.HasResource(type);
        }

        public bool CanGive()
        {
            // Any ready resource on top counts, whatever its type.
            return _stackInventory.GetResource() != null;
        }
        
        public virtual void OnPaymentCompleted() { }

        /// <summary>
        /// As the cashier: sells the customer what it took, gives out the money packs at the
        /// register, and completes both payments after the register's sale cooldown.
        /// </summary>
        public void TakePlace(Resources.Resource pack, IResourceInteractable customer, int amountToSell, int packsAmount, CashRegister cashRegister)
        {
            // Both sides are marked as started before the customer pays, so their start hooks run
            // before the customer's OnPayment.
            OnPaymentStarted();
            customer.OnPaymentStarted();
            customer.OnPayment();
            // One GiveOutMoney call per pack, always with the same pack: packsAmount 3 gives out
            // three times, and zero or less gives none.
            for (int i = 0; i < packsAmount; i++)
            {
                cashRegister.GiveOutMoney(pack);
            }
            // The customer completes before the cashier, and both only once the register's
            // cooldown ends.
            cashRegister.StartSaleCoolDown(delegate
            {
                customer.OnPaymentCompleted();
                OnPaymentCompleted();
            });
        }

        public virtual void Waiting() { }

        /// <summary>
        /// Compares with the field resourceType, not the ResourceType property, so what the
        /// character carries does not change the result.
        /// </summary>
        public virtual bool Compatible(ResourceType type) => ResourceType.Compare(resourceType, type);

        /// <summary>
        /// Announces this character to subscribers as the party that paid.
        /// </summary>
        public virtual void OnPayment() => ResourceInteraction?.Invoke(this);

        public virtual void OnPaymentStarted() { }

        public virtual void OnResourceStorageEmpty() { }
        
        public virtual void Upset() { }
    }
}
