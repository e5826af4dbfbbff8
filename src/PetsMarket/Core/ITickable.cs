namespace PetsMarket.Core
{
    /// <summary>
    /// A part that runs on the shared timers: Root hands every one of them its timers and the common
    /// config at Awake.
    /// </summary>
    public interface ITickable
    {
        void Init(Timers timers, PetsMarket.Model.Resource.CommonConfigData data);
    }
}
