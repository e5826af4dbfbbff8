namespace PetsMarket.Model
{
    /// <summary>
    /// Marks the payload types that a ConfigDataSO asset holds.
    /// </summary>
    public interface IConfigData
    {
    }
}
