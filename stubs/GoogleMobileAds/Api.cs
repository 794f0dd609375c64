// Stand-in for the Google Mobile Ads Api: no network is reached. An ad is loaded once LoadAd is
// called; a banner holds its shown state, an interstitial whether it has been shown.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		internal readonly AdPosition posicion;
		internal bool cargado, visible;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			posicion = position;
		}

		public void LoadAd (AdRequest request) => cargado = true;
		public void Show () => visible = true;
		public void Hide () => visible = false;
	}

	public class InterstitialAd
	{
		internal bool cargado, mostrado;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) => cargado = true;
		public bool IsLoaded () => cargado;

		public void Show ()
		{
			if (cargado)
				mostrado = true;
		}
	}
}
