/*
 * Holds Inspector-edited tuning for characters: movement, navigation, pickup time, inventory size
 * and trigger layers, plus nested player, worker and customer settings and a resource type.
 * MoveSpeed and TurnSpeed expose two of these fields under other names.
 */
using System;
using System.Collections.Generic;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Model.Character
{
    [Serializable]
    public class CharacterConfigData : IConfigData
    {
        #region Fields

        [Header("Basic")]
        public float acceleration;
        public float deceleration;
        public float closeEnoughMeters;
        [Header("Navigation")]
        public float movementSpeedMax;
        public float rotationSmooth;
        public float pickupTime;
        public int inventoryCapacity;
        public List<int> responseTriggerLayers;
        [Space]
        public PlayerConfigData player;
        public  WorkerConfigData worker;
        public CustomerConfigData customer;
        [Space]
        public ResourceType resourceType;

        #endregion

        /// <summary>
        /// Returns movementSpeedMax as it stands; acceleration and deceleration play no part in
        /// this value.
        /// </summary>
        public float MoveSpeed => movementSpeedMax;

        /// <summary>
        /// Degrees, used both as the agent's angular speed and as FaceTo's step.
        /// </summary>
        public float TurnSpeed => rotationSmooth;
    }
}
