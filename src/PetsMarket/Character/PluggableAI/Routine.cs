/*
 * Pluggable AI action that copies the controller's routine flag into the routine animation on each
 * Act, clearing idle and move either way.
 */
using PetsMarket.PluggableAI;
using UnityEngine;

namespace PetsMarket.Character.PluggableAI
{
    [CreateAssetMenu(menuName = "PluggableAI/Actions/Routine")]
    public class Routine : Action<CharacterAIStateController>
    {
	    public override void Act(CharacterAIStateController controller)
	    {
		    controller.AnimationSystem.Routine(controller.routine);
	    }
    }
}
