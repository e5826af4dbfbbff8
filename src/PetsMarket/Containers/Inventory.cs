using System;
using System.Collections.Generic;
using PetsMarket.Model;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Containers
{
	/// <summary>
	/// Marked serializable so an instance can sit inside Unity-serialized data as a plain field.
	/// </summary>
	[Serializable]
	public class Inventory : IInventory
	{
		/// <summary>
		/// The numeric values follow declaration order, so inserting or reordering members changes
		/// the integers any stored data refers to.
		/// </summary>
		public enum CollectioningType
		{
			Default,
			Stack,
			Absorb
		}

		/// <summary>
		/// The same declaration-order rule applies here as for CollectioningType.
		/// </summary>
		public enum DistributionType
		{
			Default,
			Infinity
		}

		private int _instanceID;

		private ResourceType _resourceType;

		private List<Resource> _resources;

		private Point[] _slots;

		private int Capacity => default(int);

		private Transform _slotContainer;

		public Point NextSlotPoint => default(Point);

		private CollectioningType _collectioningType;

		private DistributionType _distributionType;

		public bool Empty
		{
			get
			{
				return default(bool);
			}
		}

		public bool Full
		{
			get
			{
				return default(bool);
			}
		}

		/// <summary>
		/// Added, Took and Updated are separate notifications, so a listener has to subscribe to
		/// each one it needs.
		/// </summary>
		public event Action Added;

		public event Action Took;

		public event Action Updated;

		public void Save()
		{
		}

		public void Load()
		{
		}

		private string GetFilePath()
		{
			return null;
		}

		public Resource GetResource(ResourceType inputType)
		{
			return null;
		}

		public Resource GetResource()
		{
			return null;
		}

		public bool PutResource(Resource resource)
		{
			return default(bool);
		}

		/// <summary>
		/// The optional flag defaults to false, so callers that omit it keep the resource.
		/// </summary>
		public bool PutResourceAndMoveForce(Resource resource, bool destroyOnSlotDestinationReached = false)
		{
			return default(bool);
		}

		public bool PutResourceAndMove(Resource resource, bool destroyOnSlotDestinationReached = false)
		{
			return default(bool);
		}

		/// <summary>
		/// This overload has no default for the flag, which keeps calls unambiguous with the
		/// two-argument overload above.
		/// </summary>
		public bool PutResourceAndMove(Resource resource, Action onSlotPointReached, bool destroyOnSlotDestinationReached)
		{
			return default(bool);
		}

		public bool PutResourceImmediately(Resource resource)
		{
			return default(bool);
		}

		public int GetResourcesAmount(ResourceType type)
		{
			return default(int);
		}

		public bool HasResource(ResourceType inputType)
		{
			return default(bool);
		}

		public bool Compatible(ResourceType inputType)
		{
			return default(bool);
		}

		private void ReassignResourcesSlots()
		{
		}

		public void SetResourceType(ResourceType type)
		{
		}
	}
}
