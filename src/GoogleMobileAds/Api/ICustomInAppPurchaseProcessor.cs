namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface to handle in-app purchases (IAP) triggered by ads conversion. This
	/// interface is intended to be implemented by the application.
	/// </summary>
	public interface ICustomInAppPurchaseProcessor
	{
		/// <summary>
		/// Process an in-app purchases triggered by ads conversion.
		/// </summary>
		/// <param name="purchase">Purchase.</param>
		void ProcessInAppPurchase(ICustomInAppPurchase purchase);
	}
}
