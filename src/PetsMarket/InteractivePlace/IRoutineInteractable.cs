/*
 * Accepts a request to carry out a routine of the given RoutineType.
 */
namespace PetsMarket.InteractivePlace
{
	public interface IRoutineInteractable
	{
		void InteractRoutine(PetsMarket.Model.RoutineType routineType);
	}
}
