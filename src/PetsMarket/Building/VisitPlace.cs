/*
 * Component exposing a place's serialized entry points, face point, resource type and customer
 * queue. All are read-only properties, except entryPoints, which is a public field.
 */
using PetsMarket.Containers;
using PetsMarket.Model;
using UnityEngine;
namespace PetsMarket.Building
{
    public class VisitPlace : MonoBehaviour, IVisitPlace
    {
        [SerializeField]
        public Point[] entryPoints;

        [SerializeField]
        protected Point facePoint;

        [SerializeField]
        protected ResourceType resourceType;

        [SerializeField]
        protected CustomerCageQueue queue;

        public CustomerCageQueue Queue => queue;

        public ResourceType ResourceType => resourceType;

        public Point FacePoint => facePoint;
    }
}
