/*
 * Pluggable AI action that, on begin, pins the agent to the current position: the destination is
 * set to it and the agent is warped there.
 */
using PetsMarket.PluggableAI;
using UnityEngine;

namespace PetsMarket.Character.PluggableAI
{
    [CreateAssetMenu(menuName = "PluggableAI/Actions/Stand")]
    public class Stand : Action<CharacterAIStateController>
    {
	    public override void OnBegin(CharacterAIStateController controller)
	    {
		    base.OnBegin(controller);
		    controller.NavMeshAgent.destination = controller.Transform.position;
		    controller.NavMeshAgent.Warp(controller.Transform.position);
	    }
    }
}
