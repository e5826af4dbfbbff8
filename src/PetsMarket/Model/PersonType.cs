/*
 * Who is acting: player, worker or customer, with None as zero.
 */
namespace PetsMarket.Model
{
	public enum PersonType
	{
		None = 0,
		Player = 1,
		Worker = 2,
		Customer = 3,
	}
}
