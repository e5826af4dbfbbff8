/*
 * Each frame turns this object to face the main camera, using the camera and transform cached once
 * in Awake.
 */
using UnityEngine;

namespace PetsMarket
{
    public class Billboard : MonoBehaviour
    {
        private void Awake()
        {
            this._camera = Camera.main;
            this._transform = base.transform;
        }

        private void Update()
        {
            this._transform.LookAt(this._camera.transform);
        }

        private Camera _camera;

        private Transform _transform;
    }
}
