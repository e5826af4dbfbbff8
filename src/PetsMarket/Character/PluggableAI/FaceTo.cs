using PetsMarket.PluggableAI;
using UnityEngine;

namespace PetsMarket.Character.PluggableAI
{
    [CreateAssetMenu(menuName = "PluggableAI/Actions/FaceTo")]
    public class FaceTo : Action<CharacterAIStateController>
    {
	    public override void Act(CharacterAIStateController controller)
	    {
		    FaceTarget(controller);
	    }

	    protected void FaceTarget(CharacterAIStateController controller)
	    {
		    if (controller.FaceTarget == null)
			    return;
		    
		    // The direction includes height difference, so a target above or below also tilts the
		    // pitch.
		    var targetRotation = Quaternion.LookRotation(controller.FaceTarget.position - controller.Transform.position, Vector3.up);
		    
		    var target = new Vector3(targetRotation.eulerAngles.x, targetRotation.eulerAngles.y, targetRotation.eulerAngles.z);
		    var current = new Vector3(controller.Transform.eulerAngles.x, controller.Transform.eulerAngles.y, controller.Transform.eulerAngles.z);

		    controller.Transform.rotation = GetRotation(current, target, controller);
	    }

	    private Quaternion GetRotation(
		    Vector3 currentRotation, 
		    Vector3 targetRotation,
		    CharacterAIStateController controller)
	    {
		    // Each Euler axis steps toward the target by at most TurnSpeed degrees per Act along
		    // the shortest arc, e.g. 350 toward 10 with speed 5 gives 355.
		    targetRotation.x = Mathf.MoveTowardsAngle(
			    maxDelta: controller.Data.TurnSpeed,
			    current: currentRotation.x,
			    target: targetRotation.x);
				
		    targetRotation.y = Mathf.MoveTowardsAngle(
			    maxDelta: controller.Data.TurnSpeed,
			    current: currentRotation.y,
			    target: targetRotation.y);
		    
		    targetRotation.z = Mathf.MoveTowardsAngle(
			    maxDelta: controller.Data.TurnSpeed,
			    current: currentRotation.z,
			    target: targetRotation.z);
		    
		    return Quaternion.Euler(targetRotation);
	    }
    }
}
