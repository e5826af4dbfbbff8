/*
 * Feed kinds for each animal: cat, dog, turtle or iguana, with None as zero.
 */
namespace PetsMarket.Model
{
	public enum FeedType
	{
		None = 0,
		Cat = 1,
		Dog = 2,
		Turtle = 3,
		Iguana = 4,
	}
}
