using System;
using System.Collections;
using System.Collections.Generic;
using PetsMarket.Model;
using PetsMarket.Model.Resource;
using PetsMarket.Resources;
using PetsMarket.ResourcesSystem;
using PetsMarket.UI;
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
		}

		public void Activate()
		{
		}
		
		private void SetupData(PetFactoryConfigData data)
		{
		}

		private void Update()
		{
		}
		
		public void Init(PetFactoryConfigData data)
		{
		}

		public void Feed(Resources.Resource feed)
		{
		}

		public void FullySaturate()
		{
		}
		
		private void OnEatingFinished()
		{
		}

	    private void OnMakeChildsPossible()
	    {
	    }

		public void ApplyChangeToSaturation(int value)
		{
		}

		/// <summary>
		/// An iterator that runs only through StartCoroutine; Action is System.Action.
		/// </summary>
		private IEnumerator StartTimer(float duration, Action action)
		{
			return null;
		}
	}
}
