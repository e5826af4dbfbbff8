/*
 * A singleton registry of AI customers already heading to the cash-register queue, which decides
 * whether another may go. Awake sets Instance and picks the CustomerQueue with the highest index
 * in the scene. CanMoveToCashRegisterQueue allows a move only if that queue has a free place and
 * the customer is not already tracked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Character.AI;
using PetsMarket.InteractivePlace;
using UnityEngine;

namespace PetsMarket
{
    public class CustomersLogicManager : MonoBehaviour
    {
        private void Awake()
        {
            CustomersLogicManager.Instance = this;
            // Last throws if the scene has no CustomerQueue. With queues of index 0, 1 and 2, it
            // picks index 2.
            this._customerQueue = (from q in FindObjectsOfType<CustomerQueue>()
                                   orderby q.index
                                   select q).Last<CustomerQueue>();
            this.movingToCashRegisterQueueCustomers = new List<CharacterAIPresenter>();
        }

        public void EnqueueToMovingToCashRegisterQueue(CharacterAIPresenter presenter)
        {
            // The list allows duplicates, so one Remove drops only one entry.
            this.movingToCashRegisterQueueCustomers.Add(presenter);
        }

        public void DequeueToMovingToCashRegisterQueue(CharacterAIPresenter presenter)
        {
            this.movingToCashRegisterQueueCustomers.Remove(presenter);
        }

        public bool Contains(CharacterAIPresenter presenter)
        {
            return this.movingToCashRegisterQueueCustomers.Contains(presenter);
        }

        public bool CanMoveToCashRegisterQueue(CharacterAIPresenter presenter)
        {
            return this._customerQueue.HasFreePlace && !this.movingToCashRegisterQueueCustomers.Contains(presenter);
        }

        public static CustomersLogicManager Instance;

        private CustomerQueue _customerQueue;

        private List<CharacterAIPresenter> movingToCashRegisterQueueCustomers;
    }
}
