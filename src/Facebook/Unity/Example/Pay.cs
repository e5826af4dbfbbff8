/*
 * Shows an FB.Pay menu whose button starts a canvas payment for one item, using the configured
 * product URL and price point.
 */
namespace Facebook.Unity.Example
{
	using UnityEngine;

	internal class Pay : MenuBase
	{
		string payProduct;

		protected override void GetGui()
		{
			SetTitle("FB.Pay");

			LabelAndTextField("Description", ref this.payProduct);

			if (Button("Call FB Pay"))
			{
				this.CallFBPay();
			}
		}

		private void CallFBPay()
		{
			FB.Canvas.Pay(
				Constants.ProductUrl,
				"purchaseitem",
				quantity: 1,
				requestId: "1234",
				pricepointId: Constants.Pricepoint);
		}
	}
}
