/*
 * Pluggable AI action that turns the character toward FaceTarget on each Act, stepping every Euler
 * angle by at most Data.TurnSpeed degrees per call; with no face target it does nothing.
 */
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
		    
		    var targetRotation = Quaternion.LookRotation(controller.FaceTarget.position - controller.Transform.position, Vector3.up);
		    
		    controller.Transform.rotation = GetRotation(controller.Transform.eulerAngles, targetRotation.eulerAngles, controller);
	    }

	    private Quaternion GetRotation(
		    Vector3 currentRotation, 
		    Vector3 targetRotation,
		    CharacterAIStateController controller)
	    {
		    // MoveTowardsAngle takes the short way round: current 350, target 10, max delta 5
		    // gives 355, not 345.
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
		    
		    // Once all three axes reach their targets, repeated calls keep the rotation where it
		    // is.
		    return Quaternion.Euler(targetRotation);
	    }
    }
}
