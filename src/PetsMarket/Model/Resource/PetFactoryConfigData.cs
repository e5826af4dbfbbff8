/*
 * Configures pet production. It has a shared portion count, eating time and Vector2 making speed,
 * followed by one PetFactoryData per breed under Inspector headers. Each PetFactoryData repeats
 * the same three fields, so every breed carries its own values beside the shared ones. Nothing in
 * this class chooses between the two sets.
 */
using System;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Model.Resource
{
    [Serializable]
    public class PetFactoryConfigData : IConfigData
    {
        #region Fields

        [Header("Commons"), TextArea(1, 3)]
        [SerializeField] private string saturationPortionNumberDescription;
        public int saturationPortionNumber;

        [Space, TextArea(1, 3)]
        [SerializeField] private string eatingTimeDescription;
        public  float eatingTime;

        [Space, TextArea(1, 3)]
        [SerializeField] private string speedMakingDescription;
        public  Vector2 speedMaking; 

        [Space, Header("Individual")]
        public PetFactoryData iguana;
        public PetFactoryData turtle;
        [Header("Cats")]
        public PetFactoryData persian;
        public PetFactoryData siamese;
        public PetFactoryData tiger;
        public PetFactoryData white;
        [Header("Dogs")]
        public PetFactoryData yellow;
        public PetFactoryData pudel;
        public PetFactoryData dalmatian;
        public PetFactoryData mops;

        #endregion
    }


    /// <summary>
    /// Holds the per-breed values that mirror the three shared fields; speedMaking is a Vector2
    /// like the shared one.
    /// </summary>
    [Serializable]
    public class PetFactoryData
    {
        #region Fields

        public int saturationPortionNumber;
        public  float eatingTime;
        public  Vector2 speedMaking;

        #endregion
    }
}
