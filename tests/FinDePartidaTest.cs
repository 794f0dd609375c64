/*
 * Ends games both ways: two free planets win, showing the result tips and stopping time, and
 * closing them loads Idioma only once the interstitial has loaded; losing to two rivals shows
 * other tips, and restarting replays the same layout with the player back on one planet.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class FinDePartidaTest
{
	[Fact]
	public void GanarMuestraElResultadoYCerrarloCargaIdioma ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		GameObject boton = GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("FreePlanet").gameObject;
		Juego.Control.FreePlanet (boton);
		Juego.Control.FreePlanet (boton);
		consola.Ejecutar ("wait 3");
		Assert.Contains ("tip: idioma 3\nidioma 4", consola.Ejecutar ("show"));
		Assert.Equal (0, Time.timeScale);

		// The interstitial asked for at the end is still loading while time stands still.
		Juego.Control.googleAds.interstitial = new InterstitialAd ("");
		consola.Ejecutar ("press GameController.CerrarTip");
		consola.Ejecutar ("wait 2");
		// Without a loaded interstitial the scene stays on Juego even after two seconds.
		Assert.Equal ("Juego", Application.loadedLevelName);
		Juego.Control.googleAds.interstitial.LoadAd (new AdRequest.Builder ().Build ());
		consola.Ejecutar ("wait 2");
		Assert.Equal ("Idioma", Application.loadedLevelName);
	}

	[Fact]
	public void PerderMuestraElResultadoYReiniciarRepiteLaDisposicion ()
	{
		Consola consola = Juego.Cargar ("Enemigos 2", "Tips 1", "Random 3");
		string[] disposicion = Juego.Planetas.Select (p => p.name + p.transform.position).ToArray ();
		// The two clicks use fixed coordinates, so they depend on the layout that Random 3 and two
		// rivals give.
		consola.Ejecutar ("click -0.45 0.09");
		consola.Ejecutar ("click -2.81 0.30");
		consola.Ejecutar ("wait 150");
		Assert.Contains ("tip: idioma 5\nidioma 6", consola.Ejecutar ("show"));
		Assert.Empty (Juego.De (0));

		consola.Ejecutar ("press GameController.RestartGame");
		consola.Ejecutar ("wait 2");
		Assert.Equal ("Juego", Application.loadedLevelName);
		Assert.Equal (disposicion, Juego.Planetas.Select (p => p.name + p.transform.position).ToArray ());
		Assert.Single (Juego.De (0));
	}
}
