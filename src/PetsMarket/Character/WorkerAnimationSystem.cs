/*
 * Character animation system whose InitHash runs the base setup, then also stores the Routine hash
 * in its own field.
 */
namespace PetsMarket.Character
{
	public class WorkerAnimationSystem : CharacterAnimationSystem, IWorkerAnimationSystem
	{
		private int _routineHash;

		public WorkerAnimationSystem(UnityEngine.Animator animator) : base(animator)
		{
		}
		
		protected override void InitHash()
		{
			base.InitHash();
			_routineHash = UnityEngine.Animator.StringToHash("Routine");
		}
	}
}
