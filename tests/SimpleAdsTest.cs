using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SimpleAdsTest
{
	[Fact]
	public void MostrarPublicidadMuestraElAnuncioRestauraElTiempoYCargaIdioma ()
	{
		SceneManager.LoadScene ("Vacia");
		Engine.Frame ();
		SimpleAds ads = new GameObject ("Ads", typeof (SimpleAds)).GetComponent<SimpleAds> ();
		typeof (SimpleAds).GetField ("gameID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (ads, "1");
		Time.timeScale = 0;

		ads.Inicializar ();
		ads.StartCoroutine (ads.MostrarPublicidad ());
		Engine.Frame ();
		Assert.True (Advertisement.isShowing);
		Assert.Equal (0, Time.timeScale);

		for (int i = 0; i < 60; i++)
			Engine.Frame ();
		Assert.False (Advertisement.isShowing);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Idioma", Application.loadedLevelName);
	}
}
