using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PetsMarket.InteractivePlace
{
    public class InteractiveArea : MonoBehaviour, ITriggerable
    {
        public Collider _activeCollider;

        private Queue<IResourceInteractable> _stayingQueue = new Queue<IResourceInteractable>();
        
        /// <summary>
        /// Nothing shown adds to _stayingQueue, so Peek and Empty rely on the queue being filled by
        /// other means.
        /// </summary>
        public bool Empty => _stayingQueue.Count == 0;

        public event Action<Collider> TriggerEnter;
        
        public event Action TriggerExit;

        private void Awake()
        {
            _stayingQueue.Clear();
        }

        private void OnTriggerEnter(Collider inputCollider)
        {
            TriggerEnter?.Invoke(inputCollider);
        }
        
        private void OnTriggerExit(Collider inputCollider)
        {
            TriggerExit?.Invoke();
        }

        public void DeleteFromQueue(IResourceInteractable resInteractable)
        {
            // Builds a new queue without the given item and keeps the order of the rest; an item
            // that is absent leaves the queue unchanged.
            Queue<IResourceInteractable> newQueue = new Queue<IResourceInteractable>(_stayingQueue.Where(x => x != resInteractable));

            _stayingQueue = newQueue;
        }

        /// <summary>
        /// Returns null on an empty queue instead of throwing, which the register's WaitUntil
        /// checks rely on.
        /// </summary>
        public IResourceInteractable Peek()
        {
            if (_stayingQueue.Count != 0)
            {
                return _stayingQueue.Peek();
            }
            else
            {
                return null;
            }
        }
    }
}
