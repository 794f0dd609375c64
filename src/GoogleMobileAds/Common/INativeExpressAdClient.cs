using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Same contract as IBannerClient for native express ads: the same five events and the create,
	/// load, show, hide and destroy calls.
	/// </summary>
	internal interface INativeExpressAdClient
	{
		event EventHandler<EventArgs> OnAdLoaded;

		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<EventArgs> OnAdOpening;

		event EventHandler<EventArgs> OnAdClosed;

		/// <summary>
		/// Raised separately from OnAdClosed, so leaving the app can be handled on its own.
		/// </summary>
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Creates a banner view adUnitId, adSize and position.
		/// </summary>
		/// <param name="adUnitId">Ad unit identifier.</param>
		/// <param name="adSize">Ad size.</param>
		/// <param name="position">Position.</param>
		void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

		/// <summary>
		/// Loads the banner ad.
		/// </summary>
		/// <param name="request">Request.</param>
		void LoadAd(AdRequest request);

		/// <summary>
		/// Shows the banner view.
		/// </summary>
		void ShowNativeExpressAdView();

		/// <summary>
		/// Hides the banner view but does not destroy it.
		/// </summary>
		void HideNativeExpressAdView();

		/// <summary>
		/// Destroys the banner view.
		/// </summary>
		void DestroyNativeExpressAdView();
	}
}
