/*
 * Wraps an Inventory, forwarding its events and put/get calls, and trades resources with players
 * and customers who enter its interactive area. Init takes either the saved inventory keyed by
 * this object's name or a new one built from config. It also links slot growth to dependent
 * purchases. Activate and Deactivate add or remove the inventory from the timers and hook or
 * unhook the area trigger. Start restores saved slots and then sets up handling by StorageType.
 * HandleStorage routes Collection storages to Inventory.Distribute and Distribution storages to
 * GiveResourcesFromBack or GiveResourcesFromFront.
 */
using System.Collections;
using System.Collections.Generic;
using PetsMarket.Character;
using PetsMarket.Containers;
using PetsMarket.Core;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Model.Resource;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Building
{
    public partial class ResourceStorage : VisitPlace, IResourceStorage, ITickable
    {
        /// <summary>
        /// All counts as non-Distribution in Start and as non-Collection in HandlePlayer.
        /// HandleStorage matches neither branch for it, so an All storage never exchanges resources
        /// there.
        /// </summary>
        public enum StorageType
        {
            Distribution,
            Collection,
            All
        }

        [SerializeField]
        private StorageType storageType;

        [SerializeField]
        private Inventory.CollectioningType collectioningType;

        [SerializeField]
        private Inventory.DistributionType distributionType;

        [SerializeField]
        private StorageAccessConfig accessConfig;

        [SerializeField]
        private InteractiveArea interactiveArea;

        [SerializeField]
        private Transform inventoryContainer;

        /// <summary>
        /// When true, the slots are reassigned on every HandleStorage call, before any exchange.
        /// </summary>
        [SerializeField]
        private bool reassignSlotsOnTook;

        [SerializeField]
        private List<Purchase> dependentPurchases;

        private Timers _timers;

        private CommonConfigData _data;

        private Inventory _inventory;

        /// <summary>
        /// When true, the inventory is looked up in Storage.Progress by the GameObject name. Two
        /// saved storages with the same name would therefore share one inventory.
        /// </summary>
        [SerializeField]
        private bool saveAndLoad;

        public Point NextSlotPoint => _inventory.NextSlotPoint;

        public bool Empty => _inventory.Empty;

        public bool Full => _inventory.Full;

        private bool _activated;

        private Coroutine _handleQueueCollidersRoutine;

        /// <summary>
        /// These events forward straight to _inventory. Subscribing before Init runs touches a null
        /// inventory and throws.
        /// </summary>
        public event System.Action<Resource> Added
        {
            add
            {
                _inventory.Add += value;
            }
            remove
            {
                _inventory.Add -= value;
            }
        }

        /// <summary>
        /// Time.time of the last HandleStorage call for each kind of visitor. The visit check in
        /// HandleQueueColliders reads these.
        /// </summary>
        private float playerTime;

        private float customerTime;

        public event System.Action Took
        {
            add
            {
                _inventory.Took += value;
            }
            remove
            {
                _inventory.Took -= value;
            }
        }

        public event System.Action AddedAndReachedSlot
        {
            add
            {
                _inventory.AddedAndReachedSlot += value;
            }
            remove
            {
                _inventory.AddedAndReachedSlot -= value;
            }
        }

        public void Init(Timers timers, CommonConfigData data)
        {
            _timers = timers;
            _data = data;
            if (saveAndLoad)
            {
                _inventory = Storage.Progress.StoragesInventories[name];
                // A saved inventory may already be registered with the timers, so it is added only
                // when missing.
                if (!_timers.Contains(_inventory))
                {
                    _timers.Add(_inventory);
                }
            }
            else
            {
                _inventory = new Inventory(inventoryContainer, data.SlotsNumber, data.TimeToGetOrGiveResource, _timers);
            }
            _inventory.SetResourceType(resourceType);
            // Only purchases that are Locked or Unlocked are watched. When the trigger fires, the
            // slot count grows by the config's SlotsNumber.
            TriggerObserver.Add(dependentPurchases.FindAll(delegate (Purchase purchase)
            {
                return purchase.Status == PurchaseStatus.Locked || purchase.Status == PurchaseStatus.Unlocked;
            }), delegate
            {
                IncreaseSlotsCount(_data.SlotsNumber);
            });
        }

        /// <summary>
        /// Adds the inventory to the timers unless Init already did, as it does for a saved one.
        /// </summary>
        public void Activate()
        {
            if (!_timers.Contains(_inventory))
            {
                _timers.Add(_inventory);
            }
            _activated = true;
            // OnEnable is called directly here to hook the trigger, and OnDisable in Deactivate
            // unhooks it and stops.
            OnEnable();
        }

        public void Deactivate()
        {
            // The inventory leaves the timers even when it is a saved one.
            _timers.Remove(_inventory);
            _activated = false;
            OnDisable();
        }

        private void OnEnable()
        {
            interactiveArea.TriggerEnter += OnInteractiveAreaEntered;
        }

        private void OnDisable()
        {
            interactiveArea.TriggerEnter -= OnInteractiveAreaEntered;
            Stop();
        }

        public void PutResourceAndMove(Resource resource)
        {
            PutResourceAndMove(resource, null);
        }

        public void PutResourceAndMove(Resource resource, System.Action onSlotPointReached, bool destroyOnSlotDestinationReached = false)
        {
            if (Full)
            {
                // A full storage only logs. The resource is not placed, and onSlotPointReached is
                // not called.
                Log.Red(string.Format("Storage {0} is full! try put {1}", name, resource.Type));
            }
            else
            {
                _inventory.PutResourceAndMove(resource, onSlotPointReached, destroyOnSlotDestinationReached);
            }
        }

        public void PutResourceImmediately(Resource resource)
        {
            // Unlike PutResourceAndMove, there is no Full check here.
            _inventory.PutResourceImmediately(resource);
        }

        public Resource GetResource()
        {
            return _inventory.GetResource();
        }

        protected void StartActionsCoolDown(System.Action action)
        {
            // Only one cooldown routine runs at a time; starting a new one stops the previous one.
            if (_handleQueueCollidersRoutine != null)
            {
                StopCoroutine(_handleQueueCollidersRoutine);
            }
            _handleQueueCollidersRoutine = StartCoroutine(_inventory.DoActionsCoolDown(_data.CollectingCooldown, action));
            // When TryHandle returns false, the handle is dropped, so Stop will no longer stop
            // that routine.
            if (!PlayableTimerUtility.TryHandle(_handleQueueCollidersRoutine))
            {
                _handleQueueCollidersRoutine = null;
            }
        }

        private void OnInteractiveAreaEntered(Collider inputCollider)
        {
            IResourceInteractable component = inputCollider.GetComponent<IResourceInteractable>();
            // A player must be on the distribution list and a customer on the collection list. Any
            // other component, or none, is ignored.
            if (component is PlayerPresenter && accessConfig.distributionPersonType.Contains(PersonType.Player))
            {
                HandleStorage(component, PersonType.Player);
            }
            else if (component is Character.AI.CharacterAIPresenter && accessConfig.collectionPersonType.Contains(PersonType.Customer))
            {
                HandleStorage(component, PersonType.Customer);
            }
        }

        /// <summary>
        /// Saved slots are refilled first, then queue handling starts whatever the storage holds.
        /// </summary>
        private void Start()
        {
            if (saveAndLoad)
            {
                // Each saved slot's ready resource is put back without movement; a slot that
                // returns null is skipped.
                for (int i = 0; i < Storage.Progress.StoragesInventories[name].Slots.Count; i++)
                {
                    Resource readyResource = Storage.Progress.StoragesInventories[name].Slots[i].GetReadyResource();
                    if (readyResource != null)
                    {
                        PutResourceImmediately(readyResource);
                    }
                }
            }
            // Clears any earlier cooldown and stops inventory actions before new handling starts.
            Stop();
            // Collection and All storages start the queue routine and handle both kinds of
            // visitor. Distribution storages handle only the player.
            if (storageType != StorageType.Distribution)
            {
                StartCoroutine(HandleQueueColliders());
                HandlePlayer();
                HandleCustomers();
            }
            else
            {
                HandlePlayer();
            }
        }

        private void HandlePlayer()
        {
            // Applies to Distribution and All storages, and only when Player is on the
            // distribution list.
            if (storageType != StorageType.Collection && accessConfig.distributionPersonType.Contains(PersonType.Player))
            {
                interactiveArea.OnPlayerInteractiveAreaContainsCallback(delegate (IResourceInteractable resInteractable)
                {
                    HandleStorage(resInteractable, PersonType.Player);
                });
            }
        }

        private void HandleCustomers()
        {
            // Applies to Collection and All storages, and only when Customer is on the collection
            // list.
            if (storageType != StorageType.Distribution && accessConfig.collectionPersonType.Contains(PersonType.Customer))
            {
                interactiveArea.OnCustomerInteractiveAreaContainsCallback(delegate (IResourceInteractable resInteractable)
                {
                    HandleStorage(resInteractable, PersonType.Customer);
                });
            }
        }

        private void HandleStorage(IResourceInteractable resInteractable, PersonType inputPersonType)
        {
            // A null visitor, or one whose Pawn.IsMove is false, is ignored, and no timestamp is
            // recorded for it.
            if (resInteractable == null || !resInteractable.Pawn.IsMove)
            {
                return;
            }
            if (reassignSlotsOnTook)
            {
                _inventory.ReassignResourcesSlots();
            }
            // The exchange is skipped while the inventory reports ResourcesToTakeEmpty. The visit
            // timestamp below is still updated.
            if (!_inventory.ResourcesToTakeEmpty)
            {
                if (storageType == StorageType.Collection)
                {
                    GiveResource(resInteractable);
                }
                else if (storageType == StorageType.Distribution)
                {
                    TakeResource(resInteractable);
                }
            }
            if (inputPersonType == PersonType.Player)
            {
                playerTime = Time.time;
            }
            else if (inputPersonType == PersonType.Customer)
            {
                customerTime = Time.time;
            }
        }

        private IEnumerator HandleQueueColliders()
        {
            // The routine waits 0.3 seconds, handles the colliders left inside the area, and then
            // runs the cooldown action, which rescans both customers and the player.
            yield return new WaitForSeconds(0.3f);
            interactiveArea.HandleLastColliders();
            StartActionsCoolDown(delegate
            {
                interactiveArea.OnCustomerInteractiveAreaContainsCallback(delegate (IResourceInteractable resInteractable)
                {
                    HandleStorage(resInteractable, PersonType.Customer);
                });
                interactiveArea.OnPlayerInteractiveAreaContainsCallback(delegate (IResourceInteractable resInteractable)
                {
                    HandleStorage(resInteractable, PersonType.Player);
                });
                // The visit flag is saved once, when the customer or the player interacted during
                // the last 0.1 seconds.
                if ((customerTime >= Time.time - 0.1f || playerTime >= Time.time - 0.1f) && saveAndLoad && !Storage.Progress.StorageWasVisited.SavedValue)
                {
                    Storage.Progress.StorageWasVisited.SavedValue = true;
                    Storage.Progress.StorageWasVisited.Save();
                }
            });
        }

        private void TakeResource(IResourceInteractable resInteractable)
        {
            // A collection type other than All or OneByOne does nothing here.
            if (collectioningType == Inventory.CollectioningType.All)
            {
                _inventory.GiveResourcesFromBack(resInteractable.CollectResource());
            }
            else if (collectioningType == Inventory.CollectioningType.OneByOne)
            {
                _inventory.GiveResourcesFromFront(resInteractable.CollectResource());
            }
        }

        /// <summary>
        /// The people on the distribution list bring resources in; those on the collection list
        /// take them.
        /// </summary>
        private void GiveResource(IResourceInteractable resInteractable)
        {
            bool bringsIn = accessConfig.distributionPersonType.Contains(resInteractable.PersonType);
            bool takes = accessConfig.collectionPersonType.Contains(resInteractable.PersonType);
            if (distributionType == Inventory.DistributionType.One)
            {
                _inventory.Distribute(resInteractable.CollectResource(), bringsIn, takes);
            }
            else if (distributionType == Inventory.DistributionType.Stack)
            {
                // Stack mode also passes a callback that reassigns the slots; One mode passes
                // none.
                _inventory.Distribute(resInteractable.CollectResource(), bringsIn, takes, delegate
                {
                    _inventory.ReassignResourcesSlots();
                });
            }
        }

        public void Stop()
        {
            // The handle is cleared, so a second call only stops the inventory again.
            if (_handleQueueCollidersRoutine != null)
            {
                StopCoroutine(_handleQueueCollidersRoutine);
                _handleQueueCollidersRoutine = null;
            }
            _inventory.Stop();
        }
    }
}
