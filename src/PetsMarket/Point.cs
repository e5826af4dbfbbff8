/*
 * An IDestination whose position and rotation come from a cached transform, either its own from
 * Awake or another set by SetTransform. It serves as its own face point and converts implicitly to
 * that Transform.
 */
using UnityEngine;

namespace PetsMarket
{
	public class Point : MonoBehaviour, IDestination
	{
		public Transform Transform
		{
			get { return _transform; }
		}

		public Vector3 Position
		{
			get { return _transform.position; }
		}

		public Quaternion Rotation
		{
			get { return _transform.rotation; }
		}

		public Point FacePoint
		{
			get { return this; }
		}

		public static implicit operator Transform(Point point)
		{
			return point.Transform;
		}

		private void Awake()
		{
			SetTransform(transform);
		}

        public void SetTransform(Transform transform)
        {
            _transform = transform;
        }

        private Transform _transform;
    }
}
