/*
 * Drives a customer through its shopping tasks. Init loads a queue of tasks, and each task sends
 * the NavMeshAgent to a destination. Update watches for arrival, fires the task's event and moves
 * on to the next task. The state controller is switched between Start, Upset, Finish and End as
 * tasks run out or the customer reaches the line with nothing to buy. While in the cash-register
 * line, the customer's destination follows its queue point, kept current through CustomerQueue
 * events and SetQueuePoint, and it may only take resources when first in line. Each resource taken
 * counts down ResourcesNeeded, and the reserved pet cage is released at zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PetsMarket.Building;
using PetsMarket.Character.PluggableAI;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Model.Character;
using PetsMarket.Resources;
using PetsMarket.Utility;
using UnityEngine;
using UnityEngine.AI;
using State = PetsMarket.Character.PluggableAI.State;


namespace PetsMarket.Character.AI
{
	/// <summary>
	/// Awake fetches the required state controller; the NavMeshAgent is fetched too but not
	/// required by an attribute, which is why MoveTo checks it for null.
	/// </summary>
	[RequireComponent(typeof(CharacterAIStateController))]
    public class CharacterAIPresenter : CharacterPresenter, IShopper, IPointSetupable
    {
        /// <summary>
        /// Its serialized list seeds the task queue in Init and also supplies ResourceType through
        /// its first entry.
        /// </summary>
        [SerializeField] 
        private CustomerTasks shoppingTasks;

        /// <summary>
        /// While the bubble is displayed, DestinationReached stays false, so a waiting customer
        /// cannot finish its task until a box hides it.
        /// </summary>
        [SerializeField]
        private ThoughtBubble thoughtBubble;
        
        private CharacterAIStateController _stateController;
        private NavMeshAgent _agent;
        private CustomerShoppingTask _activeTask;
        /// <summary>
        /// inQueue is set by the line task's customTask when that task starts; firstInQueue limits
        /// CanTake to the customer at the front.
        /// </summary>
        public bool inQueue, paying, firstInQueue;
        private bool canTake;
        private bool canMove;
        private bool _inQueue;
        private bool took = false;
        private PetCage _petCage;
        private Point _queuePoint;
        /// <summary>
        /// Taken from a task's resourcesAmountToTake when that is nonzero and counted down by Take;
        /// FinishTask keeps the customer on its task while it is above zero.
        /// </summary>
        public int ResourcesNeeded { get; private set; }
        public Counter counter { get; } = new Counter();
        public CashRegisterQueueStates CashRegisterQueueState { get; private set; }
        public PetsMarket.PluggableAI.State<CharacterAIStateController> CurrentState => _stateController.CurrentState;
        public Vector3 Position => transform.position;
        /// <summary>
        /// The first cash register's face point, used as the point the line task faces.
        /// </summary>
        public Point mainCashRegisterEnding => InteractivePlacesManager.Instance.cashRegisters[0].facePont;
        /// <summary>
        /// True whenever the agent is not stopped, even while it stands at a destination left going
        /// by FinishTask.
        /// </summary>
        public override bool IsMove => !_agent.isStopped;
        /// <summary>
        /// Reads the first serialized task, not the active one.
        /// </summary>
        public override ResourceType ResourceType => shoppingTasks.tasks[0].resourceType;
        
        /// <summary>
        /// _stateController - It is a State Machine, that triggers on/off AI logic. (Patrol, Look-Around, etc..)
        /// _agent - NavMesh Agent.
        /// </summary>
        void Awake()
        {
            _stateController = GetComponent<CharacterAIStateController>();
            _agent           = GetComponent<NavMeshAgent>();
        }

        /// <summary>
        /// shoppingTasks.Init must come before AddRange, because AddRange concatenates onto the
        /// queue Init creates.
        /// </summary>
        public void Init(CharacterConfigData data, CustomerShoppingTask[] tasks, ResourceType resType)
        {
            _data = data;
            shoppingTasks.Init();
            shoppingTasks.AddRange(tasks);
            
            Init(_data);
        }

        public override void Init(CharacterConfigData data)
        {
            base.Init(data);
            // The agent stands until the first task sets it going.
            _agent.isStopped = true;
            _stateController.Init(data);
            // Lets OnInventoryUpdated recheck arrival whenever the stack changes.
            _stackInventory.Updated += OnInventoryUpdated;
        }

		private new void Start()
		{
			gameObject.layer = LayerMask.NameToLayer("Default");
			// The first task starts 0.1 seconds after Start, through StartTimer.
			StartCoroutine(StartTimer(0.1f, TryPerformNextTask));
		}
		
        void OnEnable()
        {
            // Both queue events resend the customer to its active task's destination, which
            // SetQueuePoint may have changed when the line moved.
            CustomerQueue.Instance.Added += OnAdded;
            CustomerQueue.Instance.Updated += OnDestinationChanged;
        }
        
        void OnDisable()
        {
            CustomerQueue.Instance.Added -= OnAdded;
            CustomerQueue.Instance.Updated -= OnDestinationChanged;
        }

        private void TryPerformNextTask()
        {
            // Update only detects arrival while the agent is not stopped, so it is restarted
            // before a task is chosen.
            _agent.isStopped = false;
            
            // With no tasks left, the state machine goes to Finish; otherwise the next task is picked
            // up and Start runs it, or Upset for a customer going to the line with nothing to buy.
            if (shoppingTasks.RemainingTasks == 0)
                OnShoppingTasksCompleted();
            else
            {
                PerformNextTask();
                // PerformNextTask has already run the new task's customTask, so if that task is
                // the line, inQueue is true here and an empty stack turns the customer Upset.
                _stateController.TransitionToState(inQueue && StackEmpty ? State.Upset : State.Start);
            }
        }
		
        private void PerformNextTask()
        {
            _activeTask = shoppingTasks.GetNextTask();
            // GetNextTask gives null once lastTaskWasTook is set; the agent then keeps its old
            // destination.
            if(_activeTask == null) return;
			if(_activeTask.customTask != null)
				_activeTask.customTask(this);
            
            // A zero amount keeps the current count: a pet task sets 1, and a following line task
            // with 0 leaves whatever is still owed.
            if(_activeTask.resourcesAmountToTake != 0)
                ResourcesNeeded = _activeTask.resourcesAmountToTake;
            
            MoveTo(_activeTask.destination);
            _agent.isStopped = false;
        }
        
        private void OnAdded()
        { 
            if (_activeTask != null) MoveTo(_activeTask.destination);
        }

        private void OnDestinationChanged()
        {
            if(_activeTask != null) MoveTo(_activeTask.destination);
        }

        /// <summary>
        /// A box is the packaging it waited for; anything else is one of the resources it came for,
        /// and the cage is free again once it has them all.
        /// </summary>
        public override void Take(Resource resource)
        {
            base.Take(resource);
            if (resource is PetBoxCage)
            {
                counter.takenPackaging = true;
                thoughtBubble.gameObject.SetActive(false);
                return;
            }
            counter.amountToSell++;
            // The count is decremented before the comparison, e.g. from 1 to 0, which clears the
            // cage's PresenterTarget so CustomerTaskManager can offer the cage to another
            // customer.
            if (--ResourcesNeeded == 0 && _petCage != null)
                _petCage.PresenterTarget = null;
        }

        public void OnShoppingTasksCompleted()
        {
            _stateController.TransitionToState(State.Finish);
        }

        /// <summary>
        /// The state controller always gets the destination, even when the agent is missing or
        /// already there; the agent itself restarts only after a 0.1-second delay.
        /// </summary>
        public void MoveTo(Transform destination)
        {
            _stateController.SetDestination(destination);
            if (_agent == null)
                return;
            
            if (destination.position == _agent.transform.position) return;
            
            _agent.SetDestination(destination.position);
            StartCoroutine(StartTimer(0.1f, () => _agent.isStopped = false));
        }

        private void Update()
        {
            // The agent is stopped here and only restarted by FinishTask or a later task, so
            // taskEvent fires once per arrival.
            if(_activeTask != null && DestinationReached() && _agent.isStopped == false)
            {
                _agent.destination  = _agent.transform.position;
                _agent.isStopped    = true;
                _activeTask.taskEvent?.Invoke();
                
                FinishTask();
            }
        }

        /// <summary>
        /// A customer still short of what it came for, or waiting in the line with it, stays on its
        /// task: the agent is left going, so arrival is checked again next frame. One in the line
        /// with nothing to pay for leaves it.
        /// </summary>
        private void FinishTask()
        {
            if (ResourcesNeeded > 0 || (inQueue && !StackEmpty))
            {
                // If the line moved while the customer was walking, the task is retargeted at the
                // current queue point.
                if (inQueue && _queuePoint != null && _activeTask.destination != _queuePoint)
                {
                    _activeTask.destination = _queuePoint;
                    MoveTo(_queuePoint);
                }
                _agent.isStopped = false;
                return;
            }
            if (inQueue)
            {
                CustomerQueue.Instance.Remove(this);
                inQueue = false;
            }
            TryPerformNextTask();
        }

        /// <summary>
        /// The customer's place in the line; it walks there when the line next moves.
        /// </summary>
        public void SetQueuePoint(Point point)
        {
            _queuePoint = point;
            // Compares against the queue's first occupied point, which decides whether CanTake may
            // succeed.
            firstInQueue = point == CustomerQueue.Instance.GetFirstOccupiedPoint();
            if (inQueue)
                _activeTask.destination = point;
        }

        /// <summary>
        /// Sends the customer on from the line to its next task.
        /// </summary>
        public void SetNewPoint()
        {
            // The line state is cleared before TryPerformNextTask, so its Upset check only sees
            // inQueue again if the next task is the line.
            inQueue = false;
            firstInQueue = false;
            _queuePoint = null;
            TryPerformNextTask();
        }

        public void SetPetCage(PetCage cage)
        {
            _petCage = cage;
            // Reserves the cage; Take releases it when ResourcesNeeded reaches zero.
            cage.PresenterTarget = this;
        }

        /// <summary>
        /// The point nearest the position, for the customer to face.
        /// </summary>
        public Point GetFacePoint(Vector3 position)
        {
            // Scans every Point in the scene on each call and orders them by distance; First
            // throws if the scene has none.
            return FindObjectsOfType<Point>().OrderBy(point => Vector3.Distance(point.Position, position)).First();
        }

        public void SetCashRegisterQueueState(CashRegisterQueueStates state)
        {
            CashRegisterQueueState = state;
        }

        public override void Waiting()
        {
            thoughtBubble.gameObject.SetActive(true);
        }

        private bool DestinationReached()
        {
            // Arrival means the bubble is hidden, the path is computed, the agent is within
            // stopping distance, and it either has no path or zero velocity.
            return thoughtBubble.Displayed == false &&
                   !_agent.pathPending && _agent.remainingDistance <= _agent.stoppingDistance &&
                   (!_agent.hasPath || _agent.velocity.sqrMagnitude == 0f);
        }
		
        /// <summary>
        /// Reads the active task's amount, not the remaining ResourcesNeeded.
        /// </summary>
        public override bool NeedMoreResources() => _activeTask.resourcesAmountToTake > 0;

        public void SetQueueDestination(Point destination)
        {
            // CustomerTasks.SetDestination retargets the front task and moves it to the back of
            // the queue.
            shoppingTasks.SetDestination(destination);
        }
        
        private void OnInventoryUpdated()
        {
            // A customer left going at its destination by FinishTask finishes as soon as a stack
            // change lets it qualify.
            if(DestinationReached() && _agent.isStopped == false)
            {
                FinishTask();
            }
        }
		
		public override bool Compatible(ResourceType inputType) => ResourceType.Compare(_data.resourceType, inputType);

		public override void OnPaymentStarted()
		{
			paying = true;
		}

		public override void OnPaymentCompleted()
		{
			paying = false;
			// Leaves only when no tasks remain; otherwise the customer waits for its queued tasks.
			if (shoppingTasks.RemainingTasks == 0) LeaveMarket();
		}

		public override void OnResourceStorageEmpty()
		{
			// Index 0 of the default pair is the line task and index 1 is the exit. Building the
			// pair runs the line lookup, which adds a customer not yet in line to CustomerQueue
			// even when only the exit is used.
			Transform destination = ResourcesNeeded == 0
				? CustomerTaskManager.Instance.GetDefaultLastTasks(this)[1].destination
				: CustomerTaskManager.Instance.GetDefaultLastTasks(this)[0].destination;
			
			MoveTo(destination);
		}

		public override void Upset()
		{
			_stateController.TransitionToState(State.Upset);
		}

		private void LeaveMarket()
		{
			// inQueue is cleared before the End state is entered.
			inQueue = false;
			_stateController.TransitionToState(State.End);
		}
		
		private IEnumerator StartTimer(float duration, Action action)
		{
			yield return new WaitForSeconds(duration);
			action();
		}
		
		public override bool CanTake(ResourceType type)
		{
			// A customer behind the front of the line is refused even if it still needs resources,
			// e.g. second in line with ResourcesNeeded 1 returns false.
			if (inQueue && firstInQueue == false) return false;
			return ResourcesNeeded > 0 && ResourceType.Compare(_activeTask.resourceType, type);
		}
    }
}
