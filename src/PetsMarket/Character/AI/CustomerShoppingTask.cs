/*
 * A shopping task pairs a destination with an optional point to face and, for pet-taking tasks,
 * the resource type and how many the customer must collect there. Every constructor marks the
 * destination Static, and callers may override this.
 */
using PetsMarket.Model;
using PetsMarket.Character;
using PetsMarket.Utility;
using UnityEngine;

namespace PetsMarket.Character.AI
{
    [System.Serializable]
    public class CustomerShoppingTask: CustomerTask
    {
        [HideInInspector] public Point facePoint;
        public ResourceType resourceType;
        /// <summary>
        /// A value of zero leaves the customer's ResourcesNeeded unchanged when the task starts.
        /// </summary>
        public int resourcesAmountToTake;
        
        public CustomerShoppingTask(Point destPoint)
        {
            destType = DestinationType.Static;
            destination = destPoint;
        }
        
        public CustomerShoppingTask(Point destPoint, Point facePoint)
        {
            destType = DestinationType.Static;
            destination = destPoint;
            this.facePoint = facePoint;
        }
        
        public CustomerShoppingTask(Point destPoint, Point facePoint, ResourceType resType, int resAmountToTake = 0)
        {
            destType = DestinationType.Static;
            destination = destPoint;
            this.facePoint = facePoint;
            resourceType = resType;
            resourcesAmountToTake = resAmountToTake;
        }
    }
}
