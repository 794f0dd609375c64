/*
 * Covers pausing: the strategic pause freezes planets, holds orders given meanwhile and releases
 * them on resume, and guide tips pause the game until closed, with the tips and AI camera switches
 * saved to prefs and shown by button colour.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PausaTest
{
	[Fact]
	public void LaPausaEstrategicaDetieneLosPlanetasHastaReanudar ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		consola.Ejecutar ("press GameController.PausaEstrategica");
		consola.Ejecutar ("press StrategyPause.AroEfecto");
		consola.Ejecutar ("press GameController.Info");
		Assert.True (Juego.Control.IsPaused ());
		Assert.Contains ("info panel True  info True  pause ring True", consola.Ejecutar ("show"));

		Planeta propio = Juego.De (0) [0];
		Juego.Ordenar (consola, propio, Juego.NeutralCercano (propio));
		consola.Ejecutar ("wait 3");
		// An order given during the pause sends nothing in three seconds, and the pause ring is
		// gone by then.
		Assert.Empty (Object.FindObjectsOfType<Ataque> ());
		Assert.Contains ("pause ring False", consola.Ejecutar ("show"));

		consola.Ejecutar ("press GameController.PausaEstrategica");
		Assert.False (Juego.Control.IsPaused ());
		Assert.Contains ("info panel False", consola.Ejecutar ("show"));
		consola.Ejecutar ("wait 0.5");
		// The order made during the pause is carried out within half a second of resuming.
		Assert.NotEmpty (Object.FindObjectsOfType<Ataque> ());
	}

	[Fact]
	public void LosTipsPausanHastaCerrarlosYSusInterruptoresSeGuardan ()
	{
		// No Tips 1 here, so tips are on: the first pause press shows tip 0, and closing it also
		// ends the pause.
		Consola consola = Juego.Cargar ("Random 3");
		GameController gc = Juego.Control;
		consola.Ejecutar ("press GameController.PausaEstrategica");
		Assert.True (gc.IsPaused ());
		Assert.Contains ("tip: idioma 0", consola.Ejecutar ("show"));
		consola.Ejecutar ("press GameController.CerrarTip");
		Assert.False (gc.IsPaused ());
		Assert.DoesNotContain ("tip:", consola.Ejecutar ("show"));

		Planeta propio = Juego.De (0) [0];
		Juego.Ordenar (consola, propio, Juego.NeutralCercano (propio));
		Assert.Contains ("tip: idioma 7", consola.Ejecutar ("show"));
		consola.Ejecutar ("press GameController.CerrarTip");
		consola.Ejecutar ("press GameController.PausaEstrategica");
		Assert.Contains ("tip: idioma 1", consola.Ejecutar ("show"));
		consola.Ejecutar ("press GameController.CerrarTip");
		// The second pause press, once tip 1 is closed, stays paused with the info panel open.
		Assert.True (gc.IsPaused ());
		Assert.Contains ("info panel True", consola.Ejecutar ("show"));
		consola.Ejecutar ("press GameController.PausaEstrategica");
		Assert.False (gc.IsPaused ());

		consola.Ejecutar ("press GameController.GuideTips GuideTipsBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("Tips"));
		Assert.Equal (Color.grey.ToString (), gc.menuCamTip [0].color.ToString ());
		consola.Ejecutar ("press GameController.LevelUp");
		Assert.DoesNotContain ("tip:", consola.Ejecutar ("show"));

		consola.Ejecutar ("press GameController.CamaraIA CamaraIABtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("CamaraIA"));
		consola.Ejecutar ("press GameController.CamaraIA CamaraIABtn");
		Assert.Equal (0, PlayerPrefs.GetInt ("CamaraIA"));
		// Colours are compared as two-decimal strings, so this matches the button colour only to
		// that rounding.
		Assert.Equal (new Color (0.43137f, 0.6f, 0.27346f, 1).ToString (), gc.menuCamTip [1].color.ToString ());
	}
}
