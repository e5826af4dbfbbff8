using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Character.AI;
using PetsMarket.Character.AI.States;
using UnityEngine;

namespace PetsMarket.InteractivePlace
{
    /// <summary>
    /// Line of customers mapped onto the child Point components, with the first point found used
    /// for the head of the line.
    /// </summary>
    public class CustomerQueue : MonoBehaviour, ICustomerQueue
    {
        private Point[] points;

        private Queue<CharacterAIPresenter> customerLine;
        
        /// <summary>
        /// With 5 points and 2 customers this is points[2], the place just behind the last
        /// customer.
        /// </summary>
        public Point NextFreePlace => points[FreePlacesAmount - 1];
        
        public bool HasFreePlace => customerLine.Count != points.Length;
        public int FreePlacesAmount => points.Length - customerLine.Count;

        public event Action Updated;
        public event Action Added;

        private void Awake()
        {
            points = GetComponentsInChildren<Point>();
            customerLine = new Queue<CharacterAIPresenter>(points.Length);
        }

        public void Move()
        {
            if (customerLine.Any())
            {
                // Sends the head customer on before every customer in the line is shifted one
                // place forward.
                customerLine.First().Point.SetNewPoint();

                ReassignPoints();
            }
        }
        
        /// <summary>
        /// Rebuilds the queue in the same order while giving customer i the point at index count -
        /// 1 - i.
        /// </summary>
        private void ReassignPoints()
        {
            var points = customerLine.ToArray();

            for (int i = 0; i < points.Length; i++)
            {
                customerLine.Dequeue();
                
                // Sets the state without notification so listeners do not react to each customer's
                // step.
                points[i].CharacterAIStateMachine.SetStateWithoutNotification(new GoState(points[i].CharacterAIView, points[i].CharacterAIModel, this.points[points.Length - (i + 1)]));

                customerLine.Enqueue(points[i]);
            }
            Updated?.Invoke();
        }

        public void Add(CharacterAIPresenter presenter)
        {
            // Does not check HasFreePlace, so callers must check it before adding.
            customerLine.Enqueue(presenter);
            
            Added?.Invoke();
        }
    }
}
