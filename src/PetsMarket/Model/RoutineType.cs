/*
 * Names the routines a character can run; None is the zero default.
 */
namespace PetsMarket.Model
{
    public enum RoutineType
    {
        None         = 0,
        CashRegister = 1,
        TryPutResource = 2
    }
}
