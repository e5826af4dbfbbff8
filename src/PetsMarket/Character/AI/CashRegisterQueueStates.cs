namespace PetsMarket.Character.AI
{
    /// <summary>
    /// Where a customer stands toward the cash register's line.
    /// </summary>
    public enum CashRegisterQueueStates
    {
        None,
        IsMovingInQueue
    }
}
