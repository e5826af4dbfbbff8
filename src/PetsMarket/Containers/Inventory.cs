using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using PetsMarket.Core;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Containers
{
	/// <summary>
	/// Marked serializable so an instance can sit inside Unity-serialized data as a plain field.
	/// </summary>
	[Serializable]
	public class Inventory : IInventory, IUpdatable
	{
		/// <summary>
		/// The numeric values follow declaration order, so inserting or reordering members changes
		/// the integers any stored data refers to.
		/// </summary>
		public enum CollectioningType
		{
			Default,
			Stack,
			Absorb,
			All,
			OneByOne
		}

		/// <summary>
		/// The same declaration-order rule applies here as for CollectioningType.
		/// </summary>
		public enum DistributionType
		{
			Default,
			Infinity,
			One,
			Stack
		}

		private int _instanceID;

		private ResourceType _resourceType;

		/// <summary>
		/// In the order they came; each one holds the slot it was given.
		/// </summary>
		private List<Resource> _resources = new List<Resource>();

		private Point[] _slots;

		private int Capacity => Mathf.Min(_slotsNumber, _slots.Length);

		private Transform _slotContainer;

		/// <summary>
		/// The first free slot within the capacity, or null when the inventory is full.
		/// </summary>
		public Point NextSlotPoint => _slots.Take(Capacity).FirstOrDefault(slot => !_slotOf.ContainsValue(slot));

		private CollectioningType _collectioningType;

		private DistributionType _distributionType;

		private int _slotsNumber;

		private float _timeToGetOrGiveResource;

		private float _cooldown;

		private readonly Dictionary<Resource, Point> _slotOf = new Dictionary<Resource, Point>();

		/// <summary>
		/// Resources that have reached their slot; only these can be given away.
		/// </summary>
		private readonly HashSet<Resource> _ready = new HashSet<Resource>();

		/// <summary>
		/// A storage's inventory: its slots are the Points under the container, as many of them as
		/// slotsNumber allows, and it hands out one by one every timeToGetOrGiveResource seconds.
		/// </summary>
		public Inventory(Transform slotContainer, int slotsNumber, float timeToGetOrGiveResource, Timers timers)
		{
			_slotContainer = slotContainer;
			_slots = slotContainer.GetComponentsInChildren<Point>();
			_slotsNumber = slotsNumber;
			_timeToGetOrGiveResource = timeToGetOrGiveResource;
		}

		/// <summary>
		/// A stack that keeps only resources of one type, on slots made under the container: lines
		/// of lineSize side by side, one layer of layerHeight above the other.
		/// </summary>
		public Inventory(Transform slotContainer, Resource sample, float layerHeight, int lineSize, int maxStack, ResourceType type)
		{
			_slotContainer = slotContainer;
			_slots = new Point[maxStack];
			for (int i = 0; i < maxStack; i++)
			{
				_slots[i] = new GameObject("Slot" + i).AddComponent<Point>();
				_slots[i].transform.SetParent(slotContainer, false);
				_slots[i].transform.localPosition = new Vector3(i % lineSize * layerHeight * 2f, i / lineSize * layerHeight, 0f);
			}
			_slotsNumber = maxStack;
			_resourceType = type;
		}

		public bool Empty
		{
			get
			{
				return _resources.Count == 0;
			}
		}

		public bool Full
		{
			get
			{
				return _resources.Count >= Capacity;
			}
		}

		public int Count => _resources.Count;

		public int Amount => Count;

		public bool IsEmpty => Empty;

		/// <summary>
		/// Nothing can pass either way: no ready resource to give, and no room to take one in.
		/// </summary>
		public bool ResourcesToTakeEmpty => GetResource() == null && Full;

		/// <summary>
		/// The records of a saved inventory, read by Load.
		/// </summary>
		public List<ResourceData> Slots { get; private set; } = new List<ResourceData>();

		/// <summary>
		/// Added, Took and Updated are separate notifications, so a listener has to subscribe to
		/// each one it needs.
		/// </summary>
		public event Action Added;

		/// <summary>
		/// Raised when the inventory takes a resource in from somebody.
		/// </summary>
		public event Action Took;

		public event Action Updated;

		/// <summary>
		/// Raised with the resource each time one is put in.
		/// </summary>
		public event Action<Resource> Add;

		public event Action AddedAndReachedSlot;

		public event Action<int> AmountChanged;

		public void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(GetFilePath(), JsonSerializer.Serialize(_resources.ConvertAll(resource => resource.Type), JsonOptions));
		}

		public void Load()
		{
			if (File.Exists(GetFilePath()))
			{
				Slots = JsonSerializer.Deserialize<List<ResourceType>>(File.ReadAllText(GetFilePath()), JsonOptions).ConvertAll(type => new ResourceData { type = type });
			}
		}

		private static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { IncludeFields = true };

		private string GetFilePath()
		{
			return Path.Combine(Application.persistentDataPath, _slotContainer.name + ".inventory.json");
		}

		/// <summary>
		/// The last ready resource of the type, left in place.
		/// </summary>
		public Resource GetResource(ResourceType inputType)
		{
			return _resources.FindLast(resource => _ready.Contains(resource) && ResourceType.Compare(resource.Type, inputType));
		}

		public Resource GetResource()
		{
			return _resources.FindLast(resource => _ready.Contains(resource));
		}

		public Resource Peek()
		{
			return GetResource();
		}

		/// <summary>
		/// Takes the last ready resource, of the type when one is given, out of the inventory.
		/// </summary>
		public Resource PopResource(ResourceType type = null)
		{
			Resource resource = type == null ? GetResource() : GetResource(type);
			if (resource != null)
			{
				Remove(resource);
			}
			return resource;
		}

		public bool PutResource(Resource resource)
		{
			return PutResourceAndMove(resource);
		}

		/// <summary>
		/// The optional flag defaults to false, so callers that omit it keep the resource.
		/// </summary>
		public bool PutResourceAndMoveForce(Resource resource, bool destroyOnSlotDestinationReached = false)
		{
			return !Full && Place(resource, null, destroyOnSlotDestinationReached);
		}

		public bool PutResourceAndMove(Resource resource, bool destroyOnSlotDestinationReached = false)
		{
			return PutResourceAndMove(resource, null, destroyOnSlotDestinationReached);
		}

		/// <summary>
		/// This overload has no default for the flag, which keeps calls unambiguous with the
		/// two-argument overload above.
		/// </summary>
		public bool PutResourceAndMove(Resource resource, Action onSlotPointReached, bool destroyOnSlotDestinationReached)
		{
			return !Full && Compatible(resource.Type) && Place(resource, onSlotPointReached, destroyOnSlotDestinationReached);
		}

		public bool PutResourceImmediately(Resource resource)
		{
			if (Full)
			{
				return false;
			}
			Point slot = NextSlotPoint;
			Register(resource, slot);
			Seat(resource, slot);
			resource.gameObject.SetActive(true);
			_ready.Add(resource);
			OnAdded(resource);
			return true;
		}

		public int GetResourcesAmount(ResourceType type)
		{
			return _resources.FindAll(resource => ResourceType.Compare(resource.Type, type)).Count;
		}

		public bool HasResource(ResourceType inputType)
		{
			return GetResource(inputType) != null;
		}

		/// <summary>
		/// An inventory with no type of its own takes any type.
		/// </summary>
		public bool Compatible(ResourceType inputType)
		{
			return _resourceType == null || ResourceType.Compare(_resourceType, inputType);
		}

		/// <summary>
		/// Puts the resources back on the first slots, in the order they came.
		/// </summary>
		public void ReassignResourcesSlots()
		{
			_slotOf.Clear();
			foreach (Resource resource in _resources)
			{
				_slotOf[resource] = NextSlotPoint;
				Seat(resource, _slotOf[resource]);
			}
		}

		public void SetResourceType(ResourceType type)
		{
			_resourceType = type;
		}

		public void IncreaseSlotsCount(int count)
		{
			_slotsNumber += count;
			OnChanged();
		}

		/// <summary>
		/// Gives the taker ready resources from the back for as long as it can take them.
		/// </summary>
		public void GiveResourcesFromBack(IResourceInteractable taker)
		{
			for (Resource resource = GetResource(); resource != null && taker.CanTake(resource.Type); resource = GetResource())
			{
				HandOver(resource, taker);
			}
		}

		/// <summary>
		/// Gives the taker the first ready resource, at most one every timeToGetOrGiveResource
		/// seconds.
		/// </summary>
		public void GiveResourcesFromFront(IResourceInteractable taker)
		{
			Resource resource = _resources.Find(item => _ready.Contains(item));
			if (_cooldown <= 0f && resource != null && taker.CanTake(resource.Type))
			{
				_cooldown = _timeToGetOrGiveResource;
				HandOver(resource, taker);
			}
		}

		public void Distribute(IResourceInteractable resInteractable, bool bringsIn, bool takes)
		{
			Distribute(resInteractable, bringsIn, takes, null);
		}

		/// <summary>
		/// Takes in one resource that fits from one who brings resources in, or else gives one who
		/// takes them a resource that it can take. Then runs distributed.
		/// </summary>
		public void Distribute(IResourceInteractable resInteractable, bool bringsIn, bool takes, Action distributed)
		{
			Resource resource = GetResource();
			if (bringsIn && !Full && resInteractable.CanGive() && Compatible(resInteractable.ResourceType))
			{
				PutResourceAndMove(resInteractable.Give());
				Took?.Invoke();
			}
			else if (takes && resource != null && resInteractable.CanTake(resource.Type))
			{
				HandOver(resource, resInteractable);
			}
			distributed?.Invoke();
		}

		/// <summary>
		/// Ends the wait between two resources handed out one by one.
		/// </summary>
		public void Stop()
		{
			_cooldown = 0f;
		}

		/// <summary>
		/// Runs the action every cooldown seconds for as long as the routine runs.
		/// </summary>
		public IEnumerator DoActionsCoolDown(float cooldown, Action action)
		{
			while (true)
			{
				yield return new WaitForSeconds(cooldown);
				action();
			}
		}

		public void UpdateLocal(float deltaTime)
		{
			_cooldown -= deltaTime;
		}

		private bool Place(Resource resource, Action onSlotPointReached, bool destroyOnSlotDestinationReached)
		{
			Point slot = NextSlotPoint;
			Register(resource, slot);
			resource.transform.SetParent(slot.transform);
			resource.MoveTo(slot, destroyOnSlotDestinationReached, delegate
			{
				if (destroyOnSlotDestinationReached)
				{
					Remove(resource);
				}
				else if (_slotOf.ContainsKey(resource))
				{
					_ready.Add(resource);
				}
				onSlotPointReached?.Invoke();
				AddedAndReachedSlot?.Invoke();
			});
			OnAdded(resource);
			return true;
		}

		private static void Seat(Resource resource, Point slot)
		{
			resource.transform.SetParent(slot.transform, false);
			resource.transform.localPosition = Vector3.zero;
		}

		private void HandOver(Resource resource, IResourceInteractable taker)
		{
			Remove(resource);
			taker.Take(resource);
		}

		private void Register(Resource resource, Point slot)
		{
			_resources.Add(resource);
			_slotOf[resource] = slot;
		}

		private void Remove(Resource resource)
		{
			_resources.Remove(resource);
			_slotOf.Remove(resource);
			_ready.Remove(resource);
			OnChanged();
		}

		private void OnAdded(Resource resource)
		{
			Add?.Invoke(resource);
			Added?.Invoke();
			OnChanged();
		}

		private void OnChanged()
		{
			Updated?.Invoke();
			AmountChanged?.Invoke(Count);
		}
	}
}
