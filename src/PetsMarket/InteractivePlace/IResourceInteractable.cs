/*
 * Shared surface for anything that trades resources, marked by its PersonType as player, worker or
 * customer. Callers can ask CanGive, CanTake, Compatible or NotCompatibleOrInventoryFull before
 * calling Give or Take. TakeForce is a separate entry point beside Take. TakePlace passes a pack,
 * the buying interactable, two amounts and a CashRegister in one call. The payment hooks, Upset,
 * Waiting and OnResourceStorageEmpty are notifications with no return value.
 */
namespace PetsMarket.InteractivePlace
{
	public interface IResourceInteractable
	{
		PetsMarket.Model.PersonType PersonType { get; }
		PetsMarket.Model.ResourceType ResourceType { get; }
		bool HasMoney { get; }
		bool StackEmpty { get; }
		bool StackFull { get; }
		PetsMarket.Resources.Resource Give(PetsMarket.Model.ResourceType resourceType);
		PetsMarket.Resources.Resource Give();
		bool CanGive(PetsMarket.Model.ResourceType type);
		bool CanGive();
		void Take(PetsMarket.Resources.Resource resource);
		void TakeForce(PetsMarket.Resources.Resource resource);
		bool CanTake(PetsMarket.Model.ResourceType type);
		bool NeedMoreResources();
		bool NotCompatibleOrInventoryFull(PetsMarket.Model.ResourceType type);
		void OnPayment();
		void OnPaymentCompleted();
		bool Compatible(PetsMarket.Model.ResourceType type);
		void OnPaymentStarted();
		void OnResourceStorageEmpty();
		void Upset();
		/// <summary>
		/// The lowercase name matches Unity's Component.transform, so any MonoBehaviour
		/// implementing this interface already satisfies it.
		/// </summary>
		UnityEngine.Transform transform { get; }
		PetsMarket.Character.CharacterPresenter Pawn { get; }
		UnityEngine.Component ResPointSetup { get; }
		event System.Action<IResourceInteractable> ResourceInteraction;
		IResourceInteractable CollectResource();
		void Waiting();
		void TakePlace(PetsMarket.Resources.Resource pack, IResourceInteractable customer, int amountToSell, int packsAmount, CashRegister cashRegister);
	}
}
