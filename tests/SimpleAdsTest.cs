/*
 * Drives the ads helper through the game console with time paused, checking that the ad is showing
 * mid-way and that, once it ends, the time scale returns to 1 and the "Idioma" level is loaded.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in is static: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SimpleAdsTest
{
	[Fact]
	public void MostrarPublicidadMuestraElAnuncioRestauraElTiempoYCargaIdioma ()
	{
		Consola consola = Juego.Cargar ();
		// The pause makes the final check prove the time scale was reset.
		Time.timeScale = 0;

		consola.Ejecutar ("press SimpleAds.Inicializar");
		consola.Ejecutar ("press SimpleAds.MostrarPublicidad");
		consola.Ejecutar ("wait 0.5");
		Assert.True (Advertisement.isShowing);
		Assert.Equal (0, Time.timeScale);

		consola.Ejecutar ("wait 1");
		Assert.False (Advertisement.isShowing);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Idioma", Application.loadedLevelName);
	}
}
