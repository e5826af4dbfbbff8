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

        private readonly List<KeyValuePair<float, Action>> _actions = new List<KeyValuePair<float, Action>>();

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
            _actions.Add(new KeyValuePair<float, Action>(seconds, action));
        }

        public void Tick()
        {
            float deltaTime = Time.deltaTime;
            foreach (IUpdatable updatable in _updatables.ToArray())
            {
                updatable.UpdateLocal(deltaTime);
            }
            var due = new List<Action>();
            for (int i = _actions.Count - 1; i >= 0; i--)
            {
                float left = _actions[i].Key - deltaTime;
                if (left <= 0f)
                {
                    due.Insert(0, _actions[i].Value);
                    _actions.RemoveAt(i);
                }
                else
                {
                    _actions[i] = new KeyValuePair<float, Action>(left, _actions[i].Value);
                }
            }
            due.ForEach(action => action());
        }
    }
}
