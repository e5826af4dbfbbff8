using UnityEngine;

namespace PetsMarket
{
	public class Point : MonoBehaviour
	{
		public Transform Transform
		{
			get { return _transform; }
		}

		public Vector3 Position
		{
			get { return _transform.position; }
		}

		private void Awake()
		{
			// A SetTransform call made before Awake runs is overwritten here.
			SetTransform(transform);
		}

        public void SetTransform(Transform transform)
        {
            _transform = transform;
        }

        private Transform _transform;
    }
}
