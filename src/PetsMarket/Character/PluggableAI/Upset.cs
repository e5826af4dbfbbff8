/*
 * Pluggable AI action that fires the Upset animation trigger on every Act call, not just once.
 */
using PetsMarket.PluggableAI;
using UnityEngine;

namespace PetsMarket.Character.PluggableAI
{
    [CreateAssetMenu(menuName = "PluggableAI/Actions/Upset")]
    public class Upset : Action<CharacterAIStateController>
    {
	    public override void Act(CharacterAIStateController controller)
	    {
		    controller.AnimationSystem.Upset();
	    }
    }
}
