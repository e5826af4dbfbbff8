/*
 * Contract for a resource holder that is set up with timers and config through Init. It reports
 * Empty and Full, and raises Added or Took as resources enter or leave.
 */
using System;

namespace PetsMarket.Building
{
	public interface IResourceStorage
	{
		bool Empty { get; }
		bool Full { get; }
		event Action<PetsMarket.Resources.Resource> Added;
		event Action Took;
		void Init(PetsMarket.Core.Timers timers, PetsMarket.Model.Resource.CommonConfigData data);
		void PutResourceAndMove(PetsMarket.Resources.Resource resource);
		PetsMarket.Resources.Resource GetResource();
	}
}
