/*
 * A pickable world resource. On Awake it looks up its config by its serialized type, caches its
 * transform and hides itself. The MoveTo overloads show it and start a routine that places it at a
 * jittered spot near a point. After one second the routine runs an optional callback, optionally
 * destroys the object and optionally reparents it under the point. Clone, Instantiate and
 * Construct make copies, and Construct finds the prefab through GameResources by the data's type.
 */
using PetsMarket.Model;
using System;
using System.Collections;
using UnityEngine;

namespace PetsMarket.Resources
{
    public class Resource : MonoBehaviour, IResource
    {
        public ResourceData data;
        [SerializeField] private ResourceType type = new ResourceType();
        [SerializeField] private int price;
        /// <summary>
        /// Units that the resource stands for, e.g. the children that a feed makes.
        /// </summary>
        [SerializeField] private int amount;

        private Transform _transform;
        private Model.Resource.ResourceConfigData _data;

        public Transform Transform => _transform;
        public ResourceType Type => type;
        public int Price => price;
        public int Amount => amount;
        public Material Material => GetComponent<Renderer>().material;

        public event Action PickUp;

        #region // Mono
        private void Awake()
        {
            // The config is fetched once from the type set in the inspector; PlaceToRoutine relies
            // on it for the jitter radius.
            _data = GameResources.Data.GetResource(type);

            _transform = gameObject.transform;
            
            // Starts hidden; every move and Put call shows it again.
            gameObject.SetActive(false);
        }
        #endregion

        #region // Public
        public void SimpleMoveTo(Point placePoint)
        {
            gameObject.SetActive(true);
            StartCoroutine(PlaceToRoutine(placePoint, false, null, false, true));
        }
        public void MoveTo(Point placePoint)
        {
            // Defaults to no destruction, no callback and reparenting under the point.
            MoveTo(placePoint, false);
        }
        public void MoveTo(Point placePoint, bool destroyOnSlotDestinationReached)
        {
            MoveTo(placePoint, destroyOnSlotDestinationReached, null);
        }
        public void MoveTo(Point placePoint, bool destroyOnSlotDestinationReached, Action onPointReached)
        {
            gameObject.SetActive(true);
            StartCoroutine(PlaceToRoutine(placePoint, destroyOnSlotDestinationReached, onPointReached));
        }
        /// <summary>
        /// Overloads that take a callback without the bool destroy the resource when it arrives;
        /// those without a callback keep it.
        /// </summary>
        public void MoveTo(Point placePoint, Action onPointReached)
        {
            gameObject.SetActive(true);
            StartCoroutine(PlaceToRoutine(placePoint, true, onPointReached));
        }
        public void MoveTo(Point placePoint, Action onPointReached, bool assignPlacePointParent)
        {
            gameObject.SetActive(true);
            StartCoroutine(PlaceToRoutine(placePoint, true, onPointReached, assignPlacePointParent));
        }
        private IEnumerator PlaceToRoutine(Point placePoint, bool destroyOnSlotDestinationReached, Action onPointReached = null, bool assignPlacePointParent = true, bool simpleMove = false)
        {
            // Default scale
            _transform.localScale = Vector3.one;
            // The target is taken in world space, with the height replaced by the resource's
            // current height so that it moves only horizontally.
            var contactSlot = placePoint.Position;
            contactSlot.y = _transform.position.y;

            // The jitter radius scales with the target's distance from the world origin. For a
            // target at (3, y, 4) where y is 0, the magnitude is 5, and with 20 percent the radius
            // is 1.
            float radiusRandomity = contactSlot.magnitude * _data.RadiusRandomityPercentage * 0.01f;
            contactSlot = contactSlot + (UnityEngine.Random.insideUnitSphere * radiusRandomity);
            // The random offset is spherical, so the height is reset again afterwards.
            contactSlot.y = _transform.position.y;

            // The resource needs a parent, because the world point is converted into the parent's
            // local space; the position changes at once rather than over time.
            _transform.localPosition = _transform.parent.InverseTransformPoint(contactSlot);

            gameObject.SetActive(true);

            yield return new WaitForSeconds(1f);

            onPointReached?.Invoke();

            // Unity destroys the object only at the end of the frame, so the reparenting below
            // still runs on it.
            if (destroyOnSlotDestinationReached)
                Destroy(gameObject);

            if (assignPlacePointParent)
            {
                _transform.localScale = Vector3.one;
                _transform.parent = placePoint.transform;
            }
        }

        public Resource Clone()
        {
            // Restores the name so the copy does not carry Unity's "(Clone)" suffix.
            var clone = Instantiate(this);
            clone.name = name;
            return clone;
        }
        /// <summary>
        /// Clones this resource under the parent, named like it.
        /// </summary>
        public Resource Instantiate(Transform parent)
        {
            var clone = Clone();
            // Passing false keeps the local transform values, so the copy sits relative to the new
            // parent just as the original sat relative to its own.
            clone.transform.SetParent(parent, false);
            return clone;
        }

        public void Init(ResourceType type)
        {
            // Only the type changes; the config that Awake looked up stays as it was.
            this.type = type;
        }

        /// <summary>
        /// Shows the resource at the given place in its parent's space.
        /// </summary>
        public void Put(Vector3 localPosition, Quaternion localRotation)
        {
            _transform.localPosition = localPosition;
            _transform.localRotation = localRotation;
            gameObject.SetActive(true);
        }

        public void PickupInteraction()
        {
            PickUp?.Invoke();
        }

        /// <summary>
        /// A dropped resource is used up where it lands.
        /// </summary>
        public void DropInteraction()
        {
            // Simply destroys the resource's game object.
            Destroy();
        }

        public ResourceData GetData()
        {
            return data;
        }
        public void SetData(ResourceData data)
        {
            this.data = data;
        }
        #endregion

        public static Resource Construct(ResourceData data)
        {
            // Returns null when no prefab is registered for the data's type; otherwise it returns
            // a clone carrying the given data.
            if (!GameResources.Data.TryGetResource(data.type, out Resource prefab)) return null;
            var resource = prefab.Clone();
            resource.SetData(data);
            return resource;
        }
        public void Destroy()
        {
            Destroy(gameObject);
        }
    }
}
