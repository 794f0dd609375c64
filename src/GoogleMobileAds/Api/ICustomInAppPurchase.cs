namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface to abstract away an In-App Purchase (IAP) triggered by ad clicked. This
	/// interface is intended to be implemented by the application.
	/// </summary>
	public interface ICustomInAppPurchase
	{
		/// <summary>
		/// Gets the product ID of the IAP.
		/// </summary>
		/// <value>The product identifier.</value>
		string ProductId { get; }

		/// <summary>
		/// Records the resolution code for this customized IAP.
		/// </summary>
		/// <param name="resolution">Resolution.</param>
		void RecordResolution(PurchaseResolutionType resolution);
	}
}
