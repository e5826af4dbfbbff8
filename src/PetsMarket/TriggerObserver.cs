using System;
using System.Collections.Generic;

namespace PetsMarket
{
    public static class TriggerObserver
    {
        /// <summary>
        /// Runs the action each time one of the purchases is bought.
        /// </summary>
        public static void Add(List<Purchase> purchases, Action action)
        {
            purchases.ForEach(purchase => purchase.Unlocked += action);
        }
    }
}
