/*
 * Builds the task list for a new customer: an optional pet-taking task at the first free cage,
 * then a cash-register line task and an exit task. The cage is reserved while the list is built,
 * so later customers skip it until the presenter releases it. Building the line task also joins
 * the customer to CustomerQueue, so the queue fills as tasks are created, and PossibleToCreateTask
 * reports whether it is full.
 */
using PetsMarket.Building;
using PetsMarket.InteractivePlace;
using PetsMarket.Model;
using PetsMarket.Utility;
using System.Collections.Generic;
using UnityEngine;

namespace PetsMarket.Character.AI
{
	public class CustomerTaskManager : MonoBehaviour
	{
		[SerializeField] 
		private Vector2 resourcesAmountToTake;
		
		public static CustomerTaskManager Instance;
		
		private void Awake()
		{
			// The first instance to wake becomes Instance; later ones are not assigned.
			if (Instance == null)
				Instance = this;
		}

		public bool PossibleToCreateTask()
		{
			return CustomerQueue.Instance.IsFull == false;
		}
		
		public CustomerShoppingTask[] GetShoppingTasks(CharacterAIPresenter presenter)
		{
			List<CustomerShoppingTask> tasks = new List<CustomerShoppingTask>();
			
			/*Create customer tasks for shopping*/
			if(GetTakePetTasks(presenter) is CustomerShoppingTask task)
				tasks.Add(task);
			
			tasks.AddRange(GetDefaultLastTasks(presenter));
			
			return tasks.ToArray();
		}

		private CustomerShoppingTask GetTakePetTasks(CharacterAIPresenter presenter)
		{
			List<IDestination> availableDestinations = new List<IDestination>();
			
			foreach (var building in InteractivePlacesManager.Instance.Buildings)
			{
				// Only the first building with a free cage is used, and its cage is reserved for
				// this presenter before the loop breaks.
				if (building is PetCageBuilding cageBuilding && 
					cageBuilding.CanTake() && 
					cageBuilding.AvailableCages.Find(cage => cage.PresenterTarget == null) is PetCage availablePetCage)
				{
					presenter.SetPetCage(availablePetCage);
					
					availableDestinations.Add(availablePetCage);
					break;
				}
			}
			
			if(availableDestinations.Count == 0)
				return null;
			
			// The pet task asks for exactly one Pet and is marked Shuffle instead of Static.
			return new CustomerShoppingTask((Point) availableDestinations[0], presenter.GetFacePoint(availableDestinations[0].Position), ResourceType.Pet, 1)
			{ Name = "Taking pet", destType = DestinationType.Shuffle };
		}
		
		public CustomerShoppingTask[] GetDefaultLastTasks(CharacterAIPresenter presenter)
		{
			return new[]
			{
				GetCashRegisterQueueTask(presenter),
				GetLeaveMarketTask()
			};
		}
		
		private CustomerShoppingTask GetCashRegisterQueueTask(CharacterAIPresenter presenter)
		{
			Point destination;
			Point point;
			
			if (presenter.inQueue == false)
			{
				point = CustomerQueue.Instance.GetFirstOccupiedPoint();
				// Every customer joins the line: the first gets the front point, the others the
				// place behind the last customer.
				destination = CustomerQueue.Instance.Add(presenter);
				
				if(destination == point)
					presenter.firstInQueue = true;
			}
			else
				destination = CustomerQueue.Instance.GetNextPointForNextInQueue(presenter.Position);
			
			return new CustomerShoppingTask(destination, presenter.mainCashRegisterEnding) { 
				Name = "Queue", customTask = character => ((CharacterAIPresenter) character).inQueue = true
			};
		}

		private CustomerShoppingTask GetLeaveMarketTask()
		{
			Point destination = InteractivePlacesManager.Instance.marketExitPoint;
			return new CustomerShoppingTask(destination, destination.FacePoint);
		}
	}
}
