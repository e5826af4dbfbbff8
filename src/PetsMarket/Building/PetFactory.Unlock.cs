using PetsMarket.Core;
using PetsMarket.Model;
using PetsMarket.Model.Resource;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Building
{
    /// <summary>
    /// The factory's start: for sale until its purchase is bought, then a parent pet that eats the
    /// feed brought to it and breeds.
    /// </summary>
    public partial class PetFactory
    {
        public void Init(Timers timers, CommonConfigData data)
        {
            _timers = timers;
            _data = ConfigDataSO<PetFactoryConfigData>.Instance.Data;
        }

        /// <summary>
        /// The purchase under the factory decides: still for sale, it locks the factory; bought, it
        /// has hidden itself and the factory is unlocked.
        /// </summary>
        private void Start()
        {
            _feedLinkIcon = GetComponentInChildren<ResourceLinkIcon>();
            Purchase purchase = GetComponentInChildren<Purchase>();
            if (purchase != null && !purchase.IsBought)
            {
                OnLocked(purchase);
            }
            else
            {
                OnUnlocked();
            }
        }

        private void Unlock()
        {
            _parentPetInstance = Instantiate(parentPet, parentPetPlacePoint.Position, parentPetPlacePoint.Rotation);
            _parentPetInstance.Init(_data);
            _parentPetInstance.Activate();
            _parentPetInstance.BecameHungry += OnParentPetBecameHungry;
            _parentPetInstance.MakeChilds += OnParentPetMakeChilds;
            feedStorage.Took += OnFeedProvided;
            childStorage.Added += TryMakeChild;
            feedStorage.Activate();
            childStorage.Activate();
        }

        /// <summary>
        /// The eaten feed goes over to the child storage, where its units become children, and is
        /// used up when it arrives.
        /// </summary>
        private void OnParentPetMakeChilds()
        {
            feedStorage.Take(feedStorage.GetResource(), 1, delegate (Resource feed)
            {
                childStorage.PutResourceAndMove(feed, null, true);
            });
        }
    }
}
