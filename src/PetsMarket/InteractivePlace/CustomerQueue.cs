using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Character.AI;
using UnityEngine;

namespace PetsMarket.InteractivePlace
{
    /// <summary>
    /// Line of customers mapped onto the child Point components, with the first point found used
    /// for the head of the line.
    /// </summary>
    public class CustomerQueue : MonoBehaviour, ICustomerQueue
    {
        /// <summary>
        /// The line of the main cash register: the first queue to wake.
        /// </summary>
        public static CustomerQueue Instance;

        /// <summary>
        /// Orders the lines of several registers.
        /// </summary>
        public int index;

        private Point[] points;

        private Queue<CharacterAIPresenter> customerLine;
        
        /// <summary>
        /// With 5 points and 2 customers this is points[2], the place just behind the last
        /// customer.
        /// </summary>
        public Point NextFreePlace => points[customerLine.Count];
        
        public bool HasFreePlace => customerLine.Count != points.Length;
        public bool IsFull => !HasFreePlace;
        public int FreePlacesAmount => points.Length - customerLine.Count;

        public event Action Updated;
        public event Action Added;

        private void Awake()
        {
            if (Instance == null)
                Instance = this;
            points = GetComponentsInChildren<Point>();
            customerLine = new Queue<CharacterAIPresenter>(points.Length);
        }

        public void Move()
        {
            if (customerLine.Any())
            {
                // Sends the head customer on before every customer in the line is shifted one
                // place forward.
                customerLine.Dequeue().SetNewPoint();

                ReassignPoints();
            }
        }
        
        /// <summary>
        /// Rebuilds the queue in the same order while giving customer i the point at index i.
        /// </summary>
        private void ReassignPoints()
        {
            var customers = customerLine.ToArray();

            for (int i = 0; i < customers.Length; i++)
            {
                customerLine.Dequeue();
                
                // Sets the place without notification so listeners do not react to each customer's
                // step.
                customers[i].SetQueuePoint(this.points[i]);

                customerLine.Enqueue(customers[i]);
            }
            Updated?.Invoke();
        }

        /// <summary>
        /// Returns the place the customer gets.
        /// </summary>
        public Point Add(CharacterAIPresenter presenter)
        {
            Point place = NextFreePlace;
            // Does not check HasFreePlace, so callers must check it before adding.
            customerLine.Enqueue(presenter);
            
            Added?.Invoke();
            return place;
        }

        /// <summary>
        /// Takes a customer out of the line, and the ones behind it move up.
        /// </summary>
        public void Remove(CharacterAIPresenter presenter)
        {
            customerLine = new Queue<CharacterAIPresenter>(customerLine.Where(customer => customer != presenter));
            ReassignPoints();
        }

        public Point GetFirstOccupiedPoint()
        {
            return points[0];
        }

        /// <summary>
        /// The place one ahead of the one nearest to the position.
        /// </summary>
        public Point GetNextPointForNextInQueue(Vector3 position)
        {
            Point nearest = points.OrderBy(point => Vector3.Distance(point.Position, position)).First();
            return points[Mathf.Max(0, Array.IndexOf(points, nearest) - 1)];
        }
    }
}
