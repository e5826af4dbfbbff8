using PetsMarket.PluggableAI;

namespace PetsMarket.Character.PluggableAI
{
    /// <summary>
    /// The customers' states, made in code rather than as assets:
    /// Start while on a task: walks to the destination carrying its stack and facing its target;
    /// Finish once done: stands; Upset, going on without what it came for: shows it; End when
    /// leaving: walks to the destination, then finishes.
    /// </summary>
    public class State : State<CharacterAIStateController>
    {
        private static State _start, _finish, _upset, _end;

        public static State Start => _start ? _start : _start = Create(new Action<CharacterAIStateController>[] { CreateInstance<MoveTo>(), CreateInstance<CarryStackControl>(), CreateInstance<FaceTo>() });

        public static State Finish => _finish ? _finish : _finish = Create(new Action<CharacterAIStateController>[] { CreateInstance<Stand>() });

        public static State Upset => _upset ? _upset : _upset = Create(new Action<CharacterAIStateController>[] { CreateInstance<PluggableAI.Upset>() });

        public static State End => _end ? _end : _end = Create(new Action<CharacterAIStateController>[] { CreateInstance<MoveTo>() },
            new Transition<CharacterAIStateController> { decision = CreateInstance<ReachedDestination>(), succeedState = Finish });

        private static State Create(Action<CharacterAIStateController>[] actions, params Transition<CharacterAIStateController>[] transitions)
        {
            State state = CreateInstance<State>();
            state.actions = actions;
            state.transitions = transitions;
            return state;
        }
    }
}
