/*
 * A place customers visit, with its queue, its resource type and a facing point.
 */
namespace PetsMarket.Building
{
	public interface IVisitPlace
	{
		CustomerCageQueue Queue { get; }
		PetsMarket.Model.ResourceType ResourceType { get; }
		Point FacePoint { get; }
	}
}
