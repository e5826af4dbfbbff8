/*
 * Pluggable AI action that sends the NavMeshAgent to the controller's destination once on begin,
 * then on each Act turns the character toward that destination by at most 0.5 degrees per Euler
 * axis.
 */
using PetsMarket.PluggableAI;
using UnityEngine;

namespace PetsMarket.Character.PluggableAI
{
    [CreateAssetMenu(menuName = "PluggableAI/Actions/MoveTo")]
    public class MoveTo : Action<CharacterAIStateController>
    {
	    public override void OnBegin(CharacterAIStateController controller)
	    {
		    base.OnBegin(controller);
		    // The agent gets the position as it is now; if the destination transform moves later,
		    // only the facing in Act follows it.
		    controller.NavMeshAgent.destination = controller.Destination;
	    }
	    
	    public override void Act(CharacterAIStateController controller)
	    {
		    AlignTo(controller, controller.Destination);
	    }

	    private void AlignTo(CharacterAIStateController controller, Vector3 destination)
	    {
		    var targetRotation = Quaternion.LookRotation(destination - controller.Transform.position, Vector3.up);
		    
		    // At 0.5 degrees per call, turning yaw from 90 to 180 takes 180 Act calls.
		    controller.Transform.rotation = GetRotation(controller.Transform.eulerAngles, targetRotation.eulerAngles, 0.5f);
	    }

	    private Quaternion GetRotation(Vector3 currentRotation, Vector3 targetRotation, float rotationSmooth)
	    {
		    targetRotation.x = Mathf.MoveTowardsAngle(
			    maxDelta: rotationSmooth,
			    current: currentRotation.x,
			    target: targetRotation.x);
				
		    targetRotation.y = Mathf.MoveTowardsAngle(
			    maxDelta: rotationSmooth,
			    current: currentRotation.y,
			    target: targetRotation.y);
		    
		    targetRotation.z = Mathf.MoveTowardsAngle(
			    maxDelta: rotationSmooth,
			    current: currentRotation.z,
			    target: targetRotation.z);
		    
		    return Quaternion.Euler(targetRotation);
	    }
    }
}
