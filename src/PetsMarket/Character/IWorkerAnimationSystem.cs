/*
 * Lets a worker's routine animation be switched on or off.
 */
namespace PetsMarket.Character
{
	public interface IWorkerAnimationSystem
	{
		void Routine(bool value);
	}
}
