/*
 * Layer indices are set explicitly, so Character is 7 and Resource is 6 whatever order they are
 * declared in.
 */
namespace PetsMarket.Model
{
	public enum Layer
	{
		None = 0,
		Static = 1,
		InteractiveArea = 2,
		Character = 7,
		Resource = 6,
	}
}
