/*
 * Player presenter that holds money packs in its own stacked inventory, apart from the inherited
 * stack inventory, and mirrors a money count that is broadcast through MoneyAmountUpdated. Awake
 * builds the money inventory, OnEnable and OnDisable relay its Updated event as
 * InventoryStackUpdated, and Init seeds the count from PlayerPrefs after base setup. Take and Give
 * route by resource type, and the payment callbacks switch the carry and routine animations off
 * and back.
 */
using System;
using PetsMarket.Containers;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Model.Character;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Character
{
    public class PlayerPresenter : CharacterPresenter, IRoutineInteractable
    {
        [SerializeField] private Transform moneyInventoryContainer;
        [SerializeField] private Resource moneyPackSample;

        protected Inventory _moneyInventory;
        
        private WorkerAnimationSystem _animationSystem;

        private KarenPresenter karen;

        [SerializeField] private string keyPref;

        /// <summary>
        /// Counter changed by one per money pack in Take and Give and loaded in Init; it is kept by
        /// hand rather than read from the inventory.
        /// </summary>
        private int moneyAmount;
        public override bool HasMoney
        {
            get => _moneyInventory.HasResource(ResourceType.Money);
        }
        public event Action<int> MoneyAmountUpdated;
        public event Action InventoryStackUpdated;
        
        public void ApplyChangeToMoneyAmount(int value)
        {
            moneyAmount = value;
            MoneyAmountUpdated?.Invoke(value);
        }
        
        private void Awake()
        {
            // Built in Awake, which Unity runs before OnEnable, so the subscription there finds a
            // non-null inventory.
            _moneyInventory = new Inventory(
                moneyInventoryContainer,
                moneyPackSample,
                MoneyPackConstants.MONEY_LAYER_HEIGHT,
                MoneyPackConstants.MONEY_LINE_SIZE,
                BagConstants.BAG_MAX_STACK,
                ResourceType.Money);
        }

        public override void Init(CharacterConfigData data)
        {
            base.Init(data);
            // Null unless the base set up a WorkerAnimationSystem, and the routine and carry calls
            // below need it.
            _animationSystem = animationSystem as WorkerAnimationSystem;

            var characters = FindObjectsOfType<CharacterViewInitializer>();
            
            karen = FindObjectOfType<KarenPresenter>();

            // Overrides the FindObjectOfType result with a Karen-typed character's presenter; with
            // several, the last one wins.
            foreach (var character in characters)
            {
                if (character.Model.CharacterType == CharacterType.Karen)
                    karen = character.Presenter as KarenPresenter;
            }
            

            // GetInt yields 0 for a missing key, so a first run starts at zero and still raises
            // MoneyAmountUpdated.
            ApplyChangeToMoneyAmount(PlayerPrefs.GetInt(keyPref));
        }

        private void OnEnable()
        {
            _moneyInventory.Updated += OnInventoryUpdated;
        }
        
        private void OnDisable()
        {
            _moneyInventory.Updated -= OnInventoryUpdated;
        }

        public override void Take(Resource resource)
        {
            if (ResourceType.Compare(resource.Type, ResourceType.Money))
            { 
                _moneyInventory.PutResource(resource);
                ApplyChangeToMoneyAmount(moneyAmount + 1);
            }
            else
            { 
                _stackInventory.PutResource(resource);
            }
        }
        
        public void InteractRoutine(RoutineType routineType)
        {
            // Only put-resource routines start the routine animation; other types are ignored.
            if (routineType != RoutineType.TryPutResource)
                return;

            _animationSystem.Routine(true);
        }
        
        public override void OnPaymentStarted()
        {
            _animationSystem.CarryStack(false);
        }

        public override void OnPaymentCompleted()
        {
            // The deferred callback, with argument 1, undoes OnPaymentStarted and ends the routine
            // begun in InteractRoutine.
            this.StartWaitingForRoutine(1, () =>
            {
                _animationSystem.CarryStack(true);
                _animationSystem.Routine(false);
            });
        }
        
        private void OnInventoryUpdated()
        {
            InventoryStackUpdated?.Invoke();
        }

        public override bool NeedMoreResources()
        {
            return false;
        }

        public override bool CanGive(ResourceType type)
        {
            return _moneyInventory.GetResourcesAmount(type) > 0;
        }

        public override Resource Give(ResourceType resourceType)
        {
            if (ResourceType.Compare(resourceType, ResourceType.Money))
            {
                var resource = _moneyInventory.PopResource();
                ApplyChangeToMoneyAmount(moneyAmount - 1);
                return resource;
            }
            else
        
                return _stackInventory.PopResource();
        }
        
        public bool HasResourceType(ResourceType resource)
        {
            return _stackInventory.HasResource(resource);
        }
    }
}
