using UnityEngine;

namespace PetsMarket
{
    /// <summary>
    /// Bought purchases, kept in PlayerPrefs so that a later start sees them.
    /// </summary>
    public static class Save
    {
        public static void AddPurchase(int instanceID)
        {
            PlayerPrefs.SetInt(Key(instanceID), 1);
            PlayerPrefs.Save();
        }

        public static bool HasPurchase(int instanceID)
        {
            return PlayerPrefs.GetInt(Key(instanceID)) == 1;
        }

        private static string Key(int instanceID) => "Purchase" + instanceID;
    }
}
