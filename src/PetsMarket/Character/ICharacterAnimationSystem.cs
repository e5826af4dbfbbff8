/*
 * Character animation controls; CarryStack and Routine switch their state on or off through a
 * flag.
 */
namespace PetsMarket.Character
{
	public interface ICharacterAnimationSystem
	{
		void Idle();
		void Move();
		void CarryStack(bool value);
		void Stop();
		void Routine(bool value);
		void Upset();
	}
}
