namespace PetsMarket
{
    /// <summary>
    /// Locked spots are not on sale yet, Unlocked ones are, Bought ones are done.
    /// </summary>
    public enum PurchaseStatus
    {
        Locked,
        Unlocked,
        Bought
    }
}
