/*
 * Customer queue: Add places an AI presenter and returns a Point, Move advances the queue, and
 * Updated and Added report changes.
 */
using System;

namespace PetsMarket.InteractivePlace
{
	public interface ICustomerQueue
	{
		bool HasFreePlace { get; }
		Point NextFreePlace { get; }
		event Action Updated;
		event Action Added;
		Point Add(PetsMarket.Character.AI.CharacterAIPresenter presenter);
		void Move();
	}
}
