namespace PetsMarket.Utility
{
    /// <summary>
    /// Static and Random tasks take a new destination when the queue moves; Shuffle tasks keep
    /// theirs.
    /// </summary>
    public enum DestinationType
    {
        Static,
        Shuffle,
        Random
    }
}
