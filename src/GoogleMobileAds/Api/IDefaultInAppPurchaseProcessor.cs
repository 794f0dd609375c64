namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Interface to setup in-app purchases (IAP) triggered by ads conversion for Android.
	/// <para/>An object of this type should be registered as the default IAP processor
	/// that handles all IAP products using the deafult framework.
	/// This interface is intended to be implemented by the application.
	/// </summary>
	public interface IDefaultInAppPurchaseProcessor
	{
		/// <summary>
		/// Notification about a successful IAP completion.
		/// The app should verify the purchase and deliver the target product.
		/// </summary>
		/// <param name="result">Purchase transaction result.</param>
		void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

		/// <summary>
		/// Callback to validate purchase as a valid one.
		/// <para/>This may be called multiple times and should return a consistent result
		/// based on the given product information. One of the use cases is to filter out IAP
		/// product ids that are meant to be processed by other processors.
		/// </summary>
		/// <param name="sku">Product SKU (id).</param>
		bool IsValidPurchase(string sku);

		/// <summary>
		/// Android public key from the Play.
		/// </summary>
		string AndroidPublicKey { get; }
	}
}
