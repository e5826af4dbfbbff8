using System;
using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.Core
{
    /// <summary>
    /// Ticks its updatables once per Tick with the frame's deltaTime, and runs each timed action
    /// once after that many seconds of ticks. An updatable added twice is ticked twice.
    /// </summary>
    public class Timers
    {
        private readonly List<IUpdatable> _updatables = new List<IUpdatable>();

        private class TimedAction
        {
            public float Left;
            public Action Action;
        }

        private readonly List<TimedAction> _actions = new List<TimedAction>();

        public void Add(IUpdatable updatable)
        {
            _updatables.Add(updatable);
        }

        public void Remove(IUpdatable updatable)
        {
            _updatables.Remove(updatable);
        }

        public bool Contains(IUpdatable updatable)
        {
            return _updatables.Contains(updatable);
        }

        public void Add(float seconds, Action action)
        {
            _actions.Add(new TimedAction { Left = seconds, Action = action });
        }

        public void Tick()
        {
            float deltaTime = Time.deltaTime;
            foreach (IUpdatable updatable in _updatables.ToArray())
            {
                updatable.UpdateLocal(deltaTime);
            }
            _actions.ForEach(timed => timed.Left -= deltaTime);
            List<TimedAction> due = _actions.FindAll(timed => timed.Left <= 0f);
            _actions.RemoveAll(due.Contains);
            due.ForEach(timed => timed.Action());
        }
    }
}
