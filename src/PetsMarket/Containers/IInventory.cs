/*
 * Contract for a typed resource container. Callers can check Compatible, Full or a per-type
 * amount, then put a resource in one of three ways, each returning a bool. They can also take
 * resources out by type. Added, Took and Updated report these changes.
 */
using System;

namespace PetsMarket.Containers
{
	public interface IInventory
	{
		bool Empty { get; }
		bool Full { get; }
		event Action Added;
		event Action Took;
		event Action Updated;
		PetsMarket.Resources.Resource GetResource(PetsMarket.Model.ResourceType type);
		bool PutResource(PetsMarket.Resources.Resource resource);
		bool PutResourceAndMove(PetsMarket.Resources.Resource resource, bool destroyOnSlotDestinationReached);
		bool PutResourceImmediately(PetsMarket.Resources.Resource resource);
		int GetResourcesAmount(PetsMarket.Model.ResourceType type);
		bool Compatible(PetsMarket.Model.ResourceType type);
		void SetResourceType(PetsMarket.Model.ResourceType type);
	}
}
