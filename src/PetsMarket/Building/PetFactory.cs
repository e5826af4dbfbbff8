/*
 * Runs a pet-making building and the feeding of its parent pet. TryMakeChild handles
 * childStorage.Added and fills the child storage with clones of childSample, playing a creation
 * effect for each clone. Feeding follows three events in turn. When the parent pet becomes hungry,
 * a feed icon and feedVisual are shown. When feedStorage.Took fires, the feed animation starts.
 * When AddedAndReachedSlot fires, eating ends and the visual is hidden. While locked, the building
 * waits for the purchase before calling Unlock.
 */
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
    public partial class PetFactory : MonoBehaviour, ITickable
    {
        [SerializeField]
        private Resource childSample;

        [SerializeField]
        private ResourceStorage childStorage;

        [SerializeField]
        private ResourceStorage feedStorage;

        [SerializeField]
        private ParentPet parentPet;

        [SerializeField]
        private Point parentPetPlacePoint;

        [SerializeField]
        private ParticleSystem creationalVFX;

        [SerializeField]
        private Material cageMaterial;

        [SerializeField]
        private Renderer[] renderers;

        [SerializeField]
        protected ResourceType resourceType;

        [SerializeField]
        private ResourceStorage moneyCollector;

        [SerializeField]
        private GameObject feedVisual;

        private ResourceLinkIcon _feedLinkIcon;

        private Timers _timers;

        private PetFactoryConfigData _data;

        private ParentPet _parentPetInstance;

        /// <summary>
        /// The sample is initialized and the cages are tinted right away, so the locked building
        /// already shows the pet's color. Unlock runs only later, from the purchase's Unlocked
        /// event.
        /// </summary>
        private void OnLocked(Purchase purchase)
        {
            purchase.Unlocked += delegate
            {
                Unlock();
            };
            childSample.Init(resourceType);
            SetupMaterials();
        }

        private void OnUnlocked()
        {
            // The serialized sample is replaced by the pooled one for resourceType. Unlike
            // OnLocked, this path does not call SetupMaterials.
            childSample = Storage.ResourcesPool.Pool[resourceType];
            childSample.Init(resourceType);
            Unlock();
        }

        private void SetupMaterials()
        {
            // Every listed renderer gets the same cageMaterial, colored from the child sample's
            // material.
            cageMaterial.color = childSample.Material.color;
            foreach (Renderer renderer in renderers)
            {
                renderer.material = cageMaterial;
            }
        }

        private void OnDisable()
        {
            childStorage.Added -= TryMakeChild;
            childStorage.Deactivate();
            _parentPetInstance.BecameHungry -= OnParentPetBecameHungry;
            feedStorage.AddedAndReachedSlot -= OnParentPetEatingFinished;
            feedStorage.Took -= OnFeedProvided;
            feedStorage.Deactivate();
        }

        private void OnParentPetBecameHungry()
        {
            // The icon is chosen from the type of the resource that feedStorage returns at this
            // moment.
            _feedLinkIcon.Show(ResourcesAccessor.Icons.GetIcon(feedStorage.GetResource().Type).Material);
            feedVisual.gameObject.SetActive(value: true);
        }

        private void OnFeedProvided()
        {
            _feedLinkIcon.Clear();
            _parentPetInstance.GetAnimationHandler().ProvideFeed(feedVisual.transform);
            // Removing before adding keeps a single subscription, so repeated Took events cannot
            // make OnParentPetEatingFinished run more than once per arrival.
            feedStorage.AddedAndReachedSlot -= OnParentPetEatingFinished;
            feedStorage.AddedAndReachedSlot += OnParentPetEatingFinished;
        }

        private void OnParentPetEatingFinished()
        {
            _parentPetInstance.GetAnimationHandler().OnEatingFinished();
            feedVisual.gameObject.SetActive(value: false);
        }

        private void TryMakeChild(Resource resource)
        {
            // Children are made only while the storage has room for them.
            if (childStorage.Full)
            {
                return;
            }
            // Full is checked again on every pass. With Amount 3 and two free slots, at most two
            // children are made, and fewer if the storage fills sooner.
            for (int i = 0; i < resource.Amount && !childStorage.Full; i++)
            {
                Resource child = childSample.Clone();
                // The effect plays at the parent's place point, not at the child's slot.
                PlayCreationalVFXAtPoint(parentPetPlacePoint);
                childStorage.PutResourceAndMove(child);
            }
        }

        private void PlayCreationalVFXAtPoint(Point point)
        {
            Instantiate(creationalVFX, point.Position, point.Rotation);
        }

        /// <summary>
        /// Unlike OnDisable, this leaves feedStorage.Took subscribed and does not deactivate the
        /// storages; it only stops them.
        /// </summary>
        protected void Stop()
        {
            childStorage.Stop();
            feedStorage.Stop();
            feedStorage.AddedAndReachedSlot -= OnParentPetEatingFinished;
            childStorage.Added -= TryMakeChild;
            _parentPetInstance.BecameHungry -= OnParentPetBecameHungry;
        }
    }
}
