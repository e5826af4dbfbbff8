namespace PetsMarket.InteractivePlace
{
    /// <summary>
    /// A customer served at a register: its counter tells the register what it has to pay for and
    /// whether it took its packaging.
    /// </summary>
    public interface IPointSetupable
    {
        Counter counter { get; }
    }

    public class Counter
    {
        public int amountToSell;
        public bool takenPackaging;
    }
}
