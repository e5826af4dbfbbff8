/*
 * Tells whether a cage queue has room and which point is free next.
 */
namespace PetsMarket
{
	public interface ICustomerCageQueue
	{
		bool HasFreePlace { get; }
		Point NextFreePlace { get; }
	}
}
