using UnityEngine;

using GoogleMobileAds.Api;

/// <summary>
/// Represents an interface that's used to resolve a custom in app purchase.
/// </summary>
namespace GoogleMobileAds.Android
{
	internal class CustomInAppPurchase : ICustomInAppPurchase
	{

		private AndroidJavaObject purchase;

		public CustomInAppPurchase(AndroidJavaObject purchase)
		{
			this.purchase = purchase;
		}

		public string ProductId
		{
			get
			{
				return purchase.Call<string>("getProductId");
			}
		}

		public void RecordResolution(PurchaseResolutionType resolution)
		{
			// The enum is passed as its integer value, so the Java side must use the same
			// numbering.
			purchase.Call("recordResolution", (int)resolution);
		}
	}
}
