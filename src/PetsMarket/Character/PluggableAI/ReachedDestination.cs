using PetsMarket.PluggableAI;
using UnityEngine;

namespace PetsMarket.Character.PluggableAI
{
    [CreateAssetMenu(menuName = "PluggableAI/Decisions/ReachedDestination")]
    public class ReachedDestination : Decision<CharacterAIStateController>
    {
        public override bool Decide(CharacterAIStateController controller)
        {
            // Arrival is within 0.3 units of remaining path distance, once the path is computed.
            return !controller.NavMeshAgent.pathPending && controller.NavMeshAgent.remainingDistance <= 0.3f;
        }
    }
}
