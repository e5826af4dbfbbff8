using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using PetsMarket.Containers;
using PetsMarket.Containers.AI;
using PetsMarket.Containers.Storage;
using PetsMarket.InteractivePlace;
using PetsMarket.Model.Resource;
using PetsMarket.Ai.Pathfinding;
using PetsMarket.Common.Injection;
using PetsMarket.Model;
using PetsMarket.Model.Character;
using PetsMarket.Character.AI;

namespace PetsMarket.Character
{
    public class CustomerSpawner : MonoBehaviour
    {
        [SerializeField]
        private CharacterAIPresenter[] characterAIPresenters;
        [SerializeField]
        private float spawnRate;
        [SerializeField]
        private int customersMaxAmount;

        void Start()
        {
        }

        void Spawn()
        {
        }

        /// <summary>
        /// An iterator, so nothing runs unless it is passed to StartCoroutine. Action here is
        /// System.Action, not the generic Action&lt;T&gt;.
        /// </summary>
        private IEnumerator StartTimer(float duration, Action action)
        {
            return null;
        }
    }
}
