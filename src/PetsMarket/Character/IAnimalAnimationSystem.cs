/*
 * Animation states an animal can switch between: idle, moving, hungry, eating or stopped.
 */
namespace PetsMarket.Character
{
	public interface IAnimalAnimationSystem
	{
		void Idle();
		void Move();
		void Hungry();
		void Eat();
		void Stop();
	}
}
