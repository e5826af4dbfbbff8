/*
 * Keeps a line of AI customers at a cage and gives each a standing point from the Point children
 * of pointsContainer. Add hands a customer the first point not yet taken, records it and enqueues
 * them. When a "Character" collider leaves the trigger, the head is dequeued if it is the one
 * leaving and set to moving in queue. Any leaving character frees the point it held. takenPoints
 * and customerPoints change together, so a point is marked taken exactly while some customer maps
 * to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Character.AI;
using UnityEngine;

namespace PetsMarket
{
	[RequireComponent(typeof(Collider))]
	public class CustomerCageQueue : MonoBehaviour, ICustomerCageQueue
	{
		public Point NextFreePlace
		{
		    // First throws when every point is taken. Example: with points A, B, C and A taken, it
		    // returns B.
		    get { return (from point in this.points
		                  where this.takenPoints.Count == 0 || this.takenPoints.Contains(point) == false
		                  select point).First<Point>(); }
		}

        public bool HasFreePlace
		{
			// This counts customers in the line, not taken points.
			get { return this.customerLine.Count < this.points.Length; }
		}
		
		private void Awake()
		{
			this.points = this.pointsContainer.GetComponentsInChildren<Point>();
			this.customerLine = new Queue<CharacterAIPresenter>();
			this.takenPoints = new List<Point>();
			this.customerPoints = new Dictionary<CharacterAIPresenter, Point>();
		}

		private void OnTriggerExit(Collider inputCollider)
		{
			if (inputCollider.CompareTag("Character"))
			{
                CharacterAIPresenter characterAIPresenter = inputCollider.GetComponent<CharacterAIPresenter>();
				// Only the customer at the head leaves the line on exit; anyone leaving releases
				// the point they hold.
				if (this.customerLine.Count > 0 && this.customerLine.Peek() == characterAIPresenter)
				{
					characterAIPresenter = this.customerLine.Dequeue();
					characterAIPresenter.SetCashRegisterQueueState(CashRegisterQueueStates.IsMovingInQueue);
				}
				// This also runs for customers further back, who free their point but stay in the
				// line.
				if (characterAIPresenter != null && this.customerPoints.ContainsKey(characterAIPresenter))
				{
					this.takenPoints.Remove(this.customerPoints[characterAIPresenter]);
					this.customerPoints.Remove(characterAIPresenter);
				}
			}
		}

        public void Add(CharacterAIPresenter presenter)
        {
            // A presenter added twice gets a second point and is enqueued twice, and its first
            // point stays marked taken.
            this.customerPoints[presenter] = this.NextFreePlace;
            this.takenPoints.Add(this.customerPoints[presenter]);
            this.customerLine.Enqueue(presenter);
        }

        [SerializeField] private GameObject pointsContainer;

        private Point[] points;

        private Queue<CharacterAIPresenter> customerLine;

        private List<Point> takenPoints;

        private Dictionary<CharacterAIPresenter, Point> customerPoints;
    }
}
