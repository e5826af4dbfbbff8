/*
 * Pluggable AI action that, on each Act, shows the carry animation while the controller's
 * inventoryEmpty flag is false and hides it otherwise.
 */
using PetsMarket.PluggableAI;
using UnityEngine;

namespace PetsMarket.Character.PluggableAI
{
    [CreateAssetMenu(menuName = "PluggableAI/Actions/CarryStackControl")]
    public class CarryStackControl : Action<CharacterAIStateController>
    {
	    public override void Act(CharacterAIStateController controller)
	    {
		    controller.AnimationSystem.CarryStack(!controller.inventoryEmpty);
	    }
    }
}
