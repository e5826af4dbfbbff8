/*
 * Anything an outside caller advances each tick by passing the elapsed time.
 */
namespace PetsMarket.Core
{
	public interface IUpdatable
	{
		void UpdateLocal(float deltaTime);
	}
}
