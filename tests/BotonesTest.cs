/*
 * Drives the on-screen buttons through the console: leaving shows the interstitial and returns to
 * the Idioma scene, the free planet goes to the player once the interstitial ends, the menu
 * toggles, and a purchase passes its product id and resolution numbers to a Java object, played
 * here by a plain C# class.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Android;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class BotonesTest
{
	[Fact]
	public void SalirMuestraElIntersticialYVuelveAIdioma ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		consola.Ejecutar ("press GameController.ExitGame");
		Assert.Contains ("banner Bottom shown False  interstitial loaded True shown True", consola.Ejecutar ("show"));
		// Leaving resets the Random pref to 0; the Idioma scene is loaded within 1.1 seconds.
		Assert.Equal (0, PlayerPrefs.GetInt ("Random"));
		consola.Ejecutar ("wait 1.1");
		Assert.Equal ("Idioma", Application.loadedLevelName);
	}

	[Fact]
	public void ElPlanetaGratisEsElPrimerNeutralTrasElIntersticial ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		// Planet names are numbers, so the first unowned one is taken in numeric order, where
		// string order would put 10 before 2.
		Planeta primero = Juego.Planetas.OrderBy (p => int.Parse (p.name)).First (p => !p.GetCompetidor ());
		consola.Ejecutar ("press GameController.FreePlanet FreePlanet");
		Assert.Contains ("interstitial loaded True shown True", consola.Ejecutar ("show"));
		// While the interstitial shows, the button is hidden and the game waits for it.
		Assert.Contains ("free planet button False  waiting for interstitial True", consola.Ejecutar ("show"));

		consola.Ejecutar ("wait 1.1");
		Assert.Same (Juego.De (0) [0].GetCompetidor (), primero.GetCompetidor ());
		Assert.Contains ("waiting for interstitial False", consola.Ejecutar ("show"));
	}

	[Fact]
	public void ElMenuSeAbreYSeCierra ()
	{
		Consola consola = Juego.Cargar ();
		consola.Ejecutar ("press GameController.Menu");
		Assert.Contains ("menu True", consola.Ejecutar ("show"));
		consola.Ejecutar ("press GameController.Menu");
		Assert.Contains ("menu False", consola.Ejecutar ("show"));
	}

	public class CompraJava
	{
		/// <summary>
		/// Static so the test can read what the Java-side object recorded; Cancelled arrives as 2
		/// and InvalidProduct as 3.
		/// </summary>
		public static readonly List<int> Resoluciones = new List<int> ();
		readonly string producto;
		public CompraJava (string producto) { this.producto = producto; }
		public string getProductId () => producto;
		public void recordResolution (int resolucion) => Resoluciones.Add (resolucion);
	}

	[Fact]
	public void LaCompraPasaElProductoYElNumeroDeLaResolucionAlObjetoJava ()
	{
		CustomInAppPurchase compra = new CustomInAppPurchase (new AndroidJavaObject (typeof (CompraJava).FullName, "gemas"));
		Assert.Equal ("gemas", compra.ProductId);
		compra.RecordResolution (PurchaseResolutionType.Cancelled);
		compra.RecordResolution (PurchaseResolutionType.InvalidProduct);
		Assert.Equal (new[] { 2, 3 }, CompraJava.Resoluciones);
	}
}
