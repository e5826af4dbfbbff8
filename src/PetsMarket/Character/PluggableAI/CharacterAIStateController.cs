/*
 * Holds per-character data that pluggable AI actions and decisions read: the NavMeshAgent, a
 * character animation system built on the object's Animator, config data, a destination, a face
 * target and public flags. Awake fetches the components, Init copies move and turn speed to the
 * agent, and the setters store transforms read later by MoveTo and FaceTo.
 */
using System;
using PetsMarket.Model.Character;
using PetsMarket.PluggableAI;
using UnityEngine;
using UnityEngine.AI;
using Random = UnityEngine.Random;

namespace PetsMarket.Character.PluggableAI
{
    [RequireComponent(typeof(NavMeshAgent))]
    public class CharacterAIStateController : AStateController<CharacterAIStateController>
    {
        private NavMeshAgent _agent;

        private CharacterAnimationSystem _animationSystem;

        public CharacterAnimationSystem AnimationSystem => _animationSystem;

        public NavMeshAgent NavMeshAgent => _agent;

        private Transform _destination;
        
        /// <summary>
        /// Reads the transform's position live on each access, so it follows a moving target and
        /// throws if SetDestination has not been called.
        /// </summary>
        public Vector3 Destination => _destination.position;

        private Transform _transform;
        
        public Transform Transform => _transform;
        
        public Transform FaceTarget { get; private set; }
        
        public CharacterConfigData Data { get; private set; }

        public bool inventoryEmpty;
        public bool routine;
        public bool waitingForResource;
        public bool upset;

        private void Awake()
        {
            _agent = GetComponent<NavMeshAgent>();
            _animationSystem = new CharacterAnimationSystem(GetComponent<Animator>());
            _transform = transform;
        }

        public void Init(CharacterConfigData data)
        {
            Data = data;
            
            _agent.speed = Data.MoveSpeed;
            _agent.angularSpeed = Data.TurnSpeed;
        }

        public void SetDestination(Transform destination)
        {
            _destination = destination;
        }
        
        public void SetFaceTarget(Transform faceTarget)
        {
            FaceTarget = faceTarget;
        }
    }
}
