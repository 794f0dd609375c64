/*
 * Covers levelling: experience fills the bar, passing the threshold raises a level and waits for
 * the level-up panel, and each upgrade button changes one stat until its cap, where a tip appears
 * instead; attack damage only moves every ten levels.
 */
using UnityEngine;
using Xunit;

public class NivelTest
{
	[Fact]
	public void SubirDeNivelAbreElPanelYUnaMejoraLoCierra ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		Planeta propio = Juego.De (0) [0];
		Juego.Ordenar (consola, propio, Juego.NeutralCercano (propio));
		consola.Ejecutar ("wait 45");
		Assert.Contains ("level: LEVEL 1  bar 0.", consola.Ejecutar ("show"));
		// Reaching the level only sets the wait; the LevelUp button opens the panel and choosing
		// an upgrade closes both.
		Assert.Contains ("level-up: waiting True  panel False", consola.Ejecutar ("show"));

		consola.Ejecutar ("press GameController.LevelUp");
		Assert.Contains ("level-up: waiting True  panel True", consola.Ejecutar ("show"));
		consola.Ejecutar ("press GameController.AumentarVelocidadBTN");
		Assert.Equal (2.5f, propio.GetCompetidor ().GetVelocidadDelAtaque ());
		Assert.Contains ("level-up: waiting False  panel False", consola.Ejecutar ("show"));
	}

	[Fact]
	public void SubirDeNivelPideMasDeLaExperienciaMarcada ()
	{
		Consola consola = Juego.Cargar ("Tips 1");
		Competidor jugador = Juego.De (0) [0].GetCompetidor ();
		// At level 0, 20 points fill the bar but a level needs 21; the level-up leaves experience
		// at 0, and 40 more are not enough at level 1.
		jugador.SumarExperiencia (20);
		consola.Ejecutar ("wait 0.5");
		Assert.Equal (0, jugador.GetNivel ());
		Assert.Contains ("bar 1.00", consola.Ejecutar ("show"));

		jugador.SumarExperiencia (1);
		consola.Ejecutar ("wait 0.5");
		Assert.Equal (1, jugador.GetNivel ());
		Assert.Equal (0, jugador.GetExperiencia ());
		Assert.Contains ("level: LEVEL 1  bar 0.00", consola.Ejecutar ("show"));

		jugador.SumarExperiencia (40);
		consola.Ejecutar ("wait 0.5");
		Assert.Equal (1, jugador.GetNivel ());
	}

	[Fact]
	public void LasMejorasSeTopanYMuestranSuTipYElDañoSoloSubeCadaDiezNiveles ()
	{
		Consola consola = Juego.Cargar ("Tips 1");
		GameController gc = Juego.Control;
		Competidor jugador = Juego.De (0) [0].GetCompetidor ();
		jugador.SumarExperiencia (21);
		consola.Ejecutar ("wait 0.5");
		// These calls leave the player's level alone: nine more levels later bring it from 1 to
		// exactly 10.
		for (int i = 0; i < 30; i++)
			gc.NivelSubido (1);
		gc.LevelUp ();

		gc.AumentarDañoBTN ();
		Assert.Equal (1, jugador.GetDañoDelAtaque ());
		gc.AumentarResistencia ();
		Assert.Equal (0.95f, jugador.GetResistencia ());

		for (int i = 0; i < 12; i++)
			gc.ReducirEnfriamientoBTN ();
		// Twelve presses stay between 0.15 and 0.3 with no tip; the thirteenth hits the cap and
		// shows tip 9.
		Assert.InRange (jugador.GetEnfriamientoDelAtaque (), 0.15f, 0.3f);
		Assert.DoesNotContain ("tip:", consola.Ejecutar ("show"));
		gc.ReducirEnfriamientoBTN ();
		Assert.Contains ("tip: idioma 9", consola.Ejecutar ("show"));
		gc.CerrarTip ();

		for (int i = 0; i < 10; i++)
			gc.AumentarVelocidadBTN ();
		// One press gives 2.5 elsewhere, so steps of 0.5 from 2 reach 7 after ten presses; the
		// eleventh shows tip 10.
		Assert.Equal (7, jugador.GetVelocidadDelAtaque ());
		gc.AumentarVelocidadBTN ();
		Assert.Contains ("tip: idioma 10", consola.Ejecutar ("show"));
		gc.CerrarTip ();

		for (int i = 0; i < 9; i++) {
			jugador.SumarExperiencia (100000);
			consola.Ejecutar ("wait 0.2");
		}
		Assert.Equal (10, jugador.GetNivel ());
		gc.AumentarDañoBTN ();
		Assert.Equal (2, jugador.GetDañoDelAtaque ());
	}
}
