/*
 * Notifications a shopper receives on payment and when its shopping tasks finish.
 */
namespace PetsMarket.Character.AI
{
	public interface IShopper
	{
		void OnPayment();
		void OnShoppingTasksCompleted();
	}
}
