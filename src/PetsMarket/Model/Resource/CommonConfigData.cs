/*
 * Stores shared timing and economy settings: a money pack price, loading and unloading rates, a
 * cash-register emitting rate and a slot count. The private description strings are only Inspector
 * notes. TimeToGetOrGiveResource and CollectingCooldown both read loadingAndUnloadingRate, so
 * changing that field changes both.
 */
using System;
using PetsMarket.Resources;
using UnityEngine;

namespace PetsMarket.Model.Resource
{
    [Serializable]
    public class CommonConfigData : IConfigData
    {
        #region Fields


        public int moneyPackPrice;

        [Space]
        [TextArea(1, 3)]
        [SerializeField] private string loadingAndUnloadingRateDescription;
        public float loadingAndUnloadingRate;
        
        [Space]
        [TextArea(1, 3)]
        [SerializeField] private string loadingAndUnloadingRateMoneyDescription;
        public float loadingAndUnloadingRateMoney;

        [Space]
        [TextArea(1, 3)]
        [SerializeField] private string cashRegisterMoneyEmittingRateDescription;
        public float cashRegisterMoneyEmittingRate;

        [Space]
        public int slotsNumber;

        #endregion

        public int SlotsNumber => slotsNumber;

        public float TimeToGetOrGiveResource => loadingAndUnloadingRate;

        public float CollectingCooldown => loadingAndUnloadingRate;

        public float CooldownInSeconds => cashRegisterMoneyEmittingRate;
    }
}
