/*
 * Holds a customer's tasks as a first-in, first-out queue seeded from the serialized list. Init
 * must run before any other member uses the queue. Additions build a new queue with the items
 * appended at the back. SetDestination takes the front task, gives it the point, and puts it at
 * the back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Utility;

namespace PetsMarket.Character.AI
{
    [Serializable]
    public partial class CustomerTasks
    {
        public List<CustomerShoppingTask> tasks;
        private Queue<CustomerShoppingTask> _tasks;
        public bool lastTaskWasTook = false;

        public void Init()
        {
            _tasks = new Queue<CustomerShoppingTask>(tasks);
        }

        /// <returns>Returns the next or last shopping task.</returns>
        public CustomerShoppingTask GetNextTask()
        {
            // Once lastTaskWasTook is set, no task is handed out even if some remain.
            if (lastTaskWasTook||_tasks.Count == 0) 
                 return null;
            return  _tasks.Dequeue();
        }
        
        /// <summary>
        /// Counts queued tasks regardless of lastTaskWasTook.
        /// </summary>
        public int RemainingTasks => _tasks.Count;
        
        public void Add(CustomerShoppingTask task)
        {
            var temp = new Queue<CustomerShoppingTask>();
            temp.Enqueue(task);
            _tasks = Concat(temp);
        }

        public void AddRange(CustomerShoppingTask[] range)
        {
            _tasks = Concat(new Queue<CustomerShoppingTask>(range));
        }

        public void SetDestination(Point destination)
        {
            // Dequeue throws on an empty queue.
            var queueTask = _tasks.Dequeue();
            // Other destination types, such as Shuffle, keep their point but still move to the
            // back.
            switch (queueTask.destType)
            {
                case DestinationType.Random:
                {
                    queueTask.destination = destination;
                    break;
                }
                case DestinationType.Static:
                    queueTask.destination = destination;
                    break;
            }

            var temp = new Queue<CustomerShoppingTask>();
            temp.Enqueue(queueTask);
            _tasks = Concat(temp);
        }

        private Queue<CustomerShoppingTask> Concat(Queue<CustomerShoppingTask> tasks)
        {
            // Builds a new queue holding the current tasks in order followed by the given ones.
            return new Queue<CustomerShoppingTask>(_tasks.Concat(tasks));
        }
    }
}
