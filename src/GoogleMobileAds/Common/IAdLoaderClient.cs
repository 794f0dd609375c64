/*
 * Contract for a platform ad loader: LoadAd sends a request, and the outcome arrives through
 * either the failure event or the custom native template event.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IAdLoaderClient
	{
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		/// <summary>
		/// Loads the ad.
		/// </summary>
		/// <param name="request">Request.</param>
		void LoadAd(AdRequest request);
	}
}
