namespace PetsMarket.Model
{
    /// <summary>
    /// Sizes of the stacks that characters carry.
    /// </summary>
    public static class MoneyPackConstants
    {
        public const float MONEY_LAYER_HEIGHT = 0.1f;
        public const int MONEY_LINE_SIZE = 2;
    }

    public static class BagConstants
    {
        public const int BAG_MAX_STACK = 40;
    }
}
