namespace PetsMarket.Character
{
	/// <summary>
	/// Declares its own _routineHash, which hides the base field; the base Routine method keeps
	/// using the base field.
	/// </summary>
	public class WorkerAnimationSystem : CharacterAnimationSystem, IWorkerAnimationSystem
	{
		private int _routineHash;
		
		protected override void InitHash()
		{
		}
	}
}
