using System;
using System.Collections;
using System.Collections.Generic;
using PetsMarket.Model;
using PetsMarket.Model.Resource;
using PetsMarket.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace PetsMarket.Character
{
	public class ParentPet : MonoBehaviour
	{
		/// <summary>
		/// Each event stays null until something subscribes to it.
		/// </summary>
		public event Action MakeChilds;
		public event Action EatingFinished;
		public event Action BecameHungry;

	    private ParentPetStats _parentPetStats;
	    private Image _saturationBar;
	    private AnimalAnimationSystem _animationSystem;
	    /// <summary>
	    /// The handle is kept so this coroutine can be stopped with StopCoroutine.
	    /// </summary>
	    private Coroutine _onMakeChildsPossibleRoutine;

	    private PetFactoryData _data;
	    private bool eatingFinished;
	    public bool makingChilds;
	    [SerializeField] private PetType type;
	    bool wasFull;

		void Awake()
		{
			_animationSystem = new AnimalAnimationSystem(GetComponent<Animator>());
			_saturationBar = GetComponentInChildren<Image>();
		}

		/// <summary>
		/// Starts it idle, ready to eat; it is not hungry until it has once been full.
		/// </summary>
		public void Activate()
		{
			eatingFinished = true;
			_animationSystem.Idle();
		}
		
		/// <summary>
		/// Takes the block of its own kind or breed.
		/// </summary>
		private void SetupData(PetFactoryConfigData data)
		{
			switch (type.Breed)
			{
				case PetType.Iguana: _data = data.iguana; break;
				case PetType.Turtle: _data = data.turtle; break;
				case PetType.PersianCat: _data = data.persian; break;
				case PetType.SiameseCat: _data = data.siamese; break;
				case PetType.TigerCat: _data = data.tiger; break;
				case PetType.WhiteCat: _data = data.white; break;
				case PetType.YellowDog: _data = data.yellow; break;
				case PetType.PudelDog: _data = data.pudel; break;
				case PetType.DalmatianDog: _data = data.dalmatian; break;
				case PetType.MopsDog: _data = data.mops; break;
				default: _data = new PetFactoryData { saturationPortionNumber = data.saturationPortionNumber, eatingTime = data.eatingTime, speedMaking = data.speedMaking }; break;
			}
		}

		private void Update()
		{
		}
		
		public void Init(PetFactoryConfigData data)
		{
			SetupData(data);
			_parentPetStats = new ParentPetStats(_data.saturationPortionNumber, _saturationBar);
		}

		public ParentPet GetAnimationHandler()
		{
			return this;
		}

		/// <summary>
		/// Turns to the feed and eats it until OnEatingFinished.
		/// </summary>
		public void ProvideFeed(Transform feed)
		{
			eatingFinished = false;
			transform.LookAt(feed);
			_animationSystem.Eat();
		}

		public void Feed(Resources.Resource feed)
		{
			ProvideFeed(feed.transform);
		}

		public void FullySaturate()
		{
			_parentPetStats.FullySaturate();
			ApplyChangeToSaturation(0);
		}
		
		/// <summary>
		/// Each meal is one portion; once full it may make children.
		/// </summary>
		public void OnEatingFinished()
		{
			eatingFinished = true;
			_animationSystem.Idle();
			EatingFinished?.Invoke();
			ApplyChangeToSaturation(1);
			if (_parentPetStats.Full && !makingChilds)
			{
				OnMakeChildsPossible();
			}
		}

	    /// <summary>
	    /// After a time within speedMaking it gets hungry again, then makes its children.
	    /// </summary>
	    private void OnMakeChildsPossible()
	    {
		    makingChilds = true;
		    _onMakeChildsPossibleRoutine = StartCoroutine(StartTimer(UnityEngine.Random.Range(_data.speedMaking.x, _data.speedMaking.y), delegate
		    {
			    makingChilds = false;
			    ApplyChangeToSaturation(-_data.saturationPortionNumber);
			    MakeChilds?.Invoke();
		    }));
	    }

		/// <summary>
		/// Changes the saturation by that many portions; running empty after it was full makes it
		/// hungry.
		/// </summary>
		public void ApplyChangeToSaturation(int value)
		{
			_parentPetStats.ApplyChangeToSaturation(value);
			if (_parentPetStats.Full)
			{
				wasFull = true;
			}
			else if (_parentPetStats.Empty && wasFull)
			{
				wasFull = false;
				_animationSystem.Hungry();
				BecameHungry?.Invoke();
			}
		}

		/// <summary>
		/// An iterator that runs only through StartCoroutine; Action is System.Action.
		/// </summary>
		private IEnumerator StartTimer(float duration, Action action)
		{
			return RoutineExtensions.WaitFor(duration, action);
		}
	}
}
