using System;
using PetsMarket.Utility;

namespace PetsMarket.Character.AI
{
    /// <summary>
    /// Where a customer goes, and what runs when it sets off (customTask) and when it arrives
    /// (taskEvent).
    /// </summary>
    [Serializable]
    public class CustomerTask
    {
        public string Name;
        public DestinationType destType;
        public Point destination;
        public Action<CharacterPresenter> customTask;
        public Action taskEvent;
    }
}
