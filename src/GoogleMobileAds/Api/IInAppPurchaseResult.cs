namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface to abstract away an In-App Purchase (IAP) result. This
	/// interface is intended to be implemented by the application or
	/// privileged adapter.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		/// <summary>
		/// Gets the product Id of the IAP.
		/// </summary>
		string ProductId { get; }

		/// <summary>
		/// Notifies the plugin that the purchase has finished processed.
		/// </summary>
		void FinishPurchase();
	}
}
