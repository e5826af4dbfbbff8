/*
 * Spawns AI customers on a repeating timer: Start schedules the first Spawn, and each Spawn
 * schedules the next whether or not it made a customer. The list holds the customers made so far,
 * to cap how many exist at once.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using PetsMarket.Containers;
using PetsMarket.InteractivePlace;
using PetsMarket.Model.Resource;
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

        private readonly List<CharacterAIPresenter> _customers = new List<CharacterAIPresenter>();

        void Start()
        {
            StartCoroutine(StartTimer(spawnRate, Spawn));
        }

        /// <summary>
        /// Every spawnRate seconds one customer comes, while fewer than customersMaxAmount are in
        /// the market and the cash register's line has room; it gets its tasks as it comes.
        /// </summary>
        void Spawn()
        {
            // Destroyed customers compare equal to null in Unity, so pruning them frees their
            // slots: with a cap of 5 and one of 5 gone, Count is 4 and a new one may come.
            _customers.RemoveAll(customer => customer == null);
            if (_customers.Count < customersMaxAmount && CustomerTaskManager.Instance.PossibleToCreateTask())
            {
                // The integer Random.Range excludes its upper bound, so any prefab index from 0 to
                // Length-1 can be picked.
                CharacterAIPresenter customer = Instantiate(characterAIPresenters[UnityEngine.Random.Range(0, characterAIPresenters.Length)], transform.position, transform.rotation);
                customer.Init(ConfigDataSO<CharacterConfigData>.Instance.Data, CustomerTaskManager.Instance.GetShoppingTasks(customer), ResourceType.Pet);
                _customers.Add(customer);
            }
            StartCoroutine(StartTimer(spawnRate, Spawn));
        }

        private IEnumerator StartTimer(float duration, Action action)
        {
            return RoutineExtensions.WaitFor(duration, action);
        }
    }
}
