/*
 * Tracks the interactables standing inside a trigger volume and relays its enter and exit events.
 * On enter, an object with IResourceInteractable joins a queue kept in entry order, and
 * TriggerEnter is raised for every collider, queued or not. On exit, the object is removed
 * wherever it stands in the queue, and TriggerExit is raised. Peek exposes the earliest arrival
 * still inside, and the helpers visit the queued objects of one person type.
 */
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
        /// The interactables inside the area, in the order they entered.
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
            IResourceInteractable resInteractable = inputCollider.GetComponent<IResourceInteractable>();
            if (resInteractable != null)
            {
                _stayingQueue.Enqueue(resInteractable);
            }
            TriggerEnter?.Invoke(inputCollider);
        }
        
        private void OnTriggerExit(Collider inputCollider)
        {
            // A collider without IResourceInteractable passes null here and removes nothing, since
            // null is never enqueued.
            DeleteFromQueue(inputCollider.GetComponent<IResourceInteractable>());
            TriggerExit?.Invoke();
        }

        public void OnPlayerInteractiveAreaContainsCallback(Action<IResourceInteractable> callback)
        {
            ForEachStaying(PetsMarket.Model.PersonType.Player, callback);
        }

        public void OnCustomerInteractiveAreaContainsCallback(Action<IResourceInteractable> callback)
        {
            ForEachStaying(PetsMarket.Model.PersonType.Customer, callback);
        }

        /// <summary>
        /// Handles those already inside as if they entered now.
        /// </summary>
        public void HandleLastColliders()
        {
            foreach (IResourceInteractable resInteractable in _stayingQueue.ToArray())
            {
                // Replays each queued object's own collider, so subscribers see the same argument
                // as on a real entry.
                TriggerEnter?.Invoke(resInteractable.transform.GetComponent<Collider>());
            }
        }

        private void ForEachStaying(PetsMarket.Model.PersonType personType, Action<IResourceInteractable> callback)
        {
            // Iterates a snapshot, so a callback may remove entries without breaking the loop.
            foreach (IResourceInteractable resInteractable in _stayingQueue.ToArray())
            {
                if (resInteractable.PersonType == personType)
                {
                    callback(resInteractable);
                }
            }
        }

        public void DeleteFromQueue(IResourceInteractable resInteractable)
        {
            // Rebuilds the queue without every copy of the given item and keeps the others in
            // their order.
            _stayingQueue = new Queue<IResourceInteractable>(_stayingQueue.Where(x => x != resInteractable));
        }

        public IResourceInteractable Peek()
        {
            // Returns null on an empty area instead of letting Queue.Peek throw.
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
