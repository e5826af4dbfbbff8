/*
 * A pet that gets physics pushes while it overlaps its cage's movement area and, once taken,
 * wanders between random points of that area. EnterToPointArea must run before any wandering,
 * since it sets the config that supplies speed and the animation system used for movement. After
 * the pet is taken, a loop runs: wait 2 seconds, walk by rigidbody MovePosition to a random point,
 * stop the animation, then schedule the next walk 2 seconds later.
 */
using System;
using System.Collections;
using PetsMarket.Model;
using PetsMarket.Model.Resource;
using UnityEngine;

namespace PetsMarket.Character.AI
{
	public class ChildPet : MonoBehaviour, InteractivePlace.InteractivePlace
	{
		private Collider              _movementArea;
		private AnimalAnimationSystem _animationSystem;
		private bool                  _movable;
		private PetCageConfigData     _data;

		private Rigidbody _rigidbody;

		/// <summary>
		/// Gates both trigger handlers; it is set by OnPutInCage and cleared once the pet is taken.
		/// </summary>
		private bool inCage;
		
        private void Awake()
        {
	        _rigidbody = GetComponent<Rigidbody>();
        }

        public void OnPutInCage(Collider movementArea)
		{
			inCage = true;
			_movementArea = movementArea;
		}

		private void OnTriggerStay(Collider inputCollider)
		{
			// Runs each physics step while the pet overlaps its movement area, making the body
			// dynamic and pushing it forward with a 0.1 impulse.
			if (inCage == false) return;
			
			if (inputCollider == _movementArea)
			{
				_rigidbody.isKinematic = false;
				_rigidbody.useGravity = true;
				_rigidbody.AddForce(transform.forward * .1f, ForceMode.Impulse);
			}
		}
		
		private void OnTriggerExit(Collider inputCollider)
		{
			if (inCage == false) return;
			
			if (inputCollider == _movementArea)
			{
				// Leaving the area freezes the body again: kinematic, with no gravity.
				_rigidbody.isKinematic = true;
				_rigidbody.useGravity = false;
			}
		}
		
        /// <summary>
        /// The cage's trigger puts the pet in its cage, handing it the cage config and its animator.
        /// </summary>
        public void EnterToPointArea(Transform point, Collider movementArea)
        {
	        _data = ConfigDataSO<PetCageConfigData>.Instance.Data;
	        _animationSystem = new AnimalAnimationSystem(GetComponent<Animator>());
	        OnPutInCage(movementArea);
        }

        public void ExitFromPointArea(Transform point)
        {
	        OnTookFromCage();
        }

        public void OnTookFromCage()
        {
	        // Clearing inCage stops the trigger pushes before the wander loop begins 2 seconds
	        // later.
	        inCage = false;
	        _movable = true;
	        StartCoroutine(StartTimer(2f, MoveToRandomPoint));
        }

        private void MoveToRandomPoint()
        {
	        Vector3 destination = RandomPointInBounds(_movementArea.bounds);
	        // RandomPointInBounds leaves y at zero, so the current height is kept to walk level.
	        destination.y = transform.position.y;

	        _animationSystem.Move();
	        
	        StartCoroutine(MoveTo(destination, OnDestinationReached));
        }

        private void OnDestinationReached()
        {
	        _animationSystem.Stop();
	        // Each arrival schedules the next walk, so the loop repeats on its own.
	        Invoke(nameof(MoveToRandomPoint), 2f);
        }

        public static Vector3 RandomPointInBounds(Bounds bounds)
		{
            // x and z are picked uniformly within the bounds; y is left at zero for the caller to
            // set.
            Vector3 point = new Vector3
            {
                x = UnityEngine.Random.Range(bounds.min.x, bounds.max.x),
                z = UnityEngine.Random.Range(bounds.min.z, bounds.max.z)
            };
            
            return point;
		}

        private IEnumerator StartTimer(float duration, System.Action action)
		{
			yield return new WaitForSeconds(duration);
			action();
		}
        
        private IEnumerator MoveTo(Vector3 destination, System.Action reached)
        {
	        Vector3 direction = destination - transform.position;
	        // The facing is computed once from the starting position, and only its yaw is applied.
	        Vector3 lookAt = Quaternion.LookRotation(direction, Vector3.up).eulerAngles;
	        
	        // Stops within 0.1 units. Each frame moves speed*deltaTime, e.g. 2*0.016 = 0.032, and
	        // never past the destination.
	        while (Vector3.Distance(transform.position, destination) > .1f)
	        {
		        // The speed comes from the PetCageConfigData loaded in EnterToPointArea.
		        _rigidbody.MovePosition(Vector3.MoveTowards(transform.position, destination, Time.deltaTime * _data.speed));
		        transform.rotation = Quaternion.Euler(0f, lookAt.y, 0f);

		        yield return new WaitForEndOfFrame();
	        }
	        
	        reached();
        }

        private void AlignTo(Vector3 destination)
        {
	        Transform trans = transform;
	        
	        Vector3 startPosition = transform.position;
	        trans.position   = destination;
	        trans.up         = ((startPosition - destination).normalized + (trans.right + trans.forward)).normalized;
            transform.position = Vector3.Lerp(startPosition, destination, 0.7f);
        }

        private Quaternion GetRotation(Vector3 currentRotation, Vector3 targetRotation)
        {
	        var dot = Vector3.Dot (currentRotation, targetRotation);
	 
	        if (dot> 0.9999f || dot < -0.9999f) 
		        return this.transform.rotation; 
            
	        return Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(targetRotation), 0.7f);
        }
	}
}
