using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner and interstitial ads for GameController. An interstitial is loaded on waking, since
/// RestartGame and ExitGame wait for one without requesting it.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	[SerializeField] string bannerId;
	[SerializeField] string interstitialId;

	public BannerView bannerView;
	public InterstitialAd interstitial;

	private void Awake ()
	{
		RequestInterstitial ();
	}

	public void RequestBanner ()
	{
		bannerView = new BannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void RequestInterstitial ()
	{
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	/// <summary>
	/// Like SimpleAds after its ad, this restores the time scale, which a finished match leaves at 0.
	/// </summary>
	public void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			Time.timeScale = 1;
		}
	}
}
