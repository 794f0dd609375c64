/*
 * Checks planet specials: choosing the healing special closes the special menu, shows an icon and
 * leaves the planet's life between 53 and 54 after ten seconds of attacking, and passive 5 brings
 * a planet back once with 15 life and no owner, then lets the next conquest through.
 */
using UnityEngine;
using Xunit;

public class EspecialTest
{
	[Fact]
	public void ElegirUnEspecialFijaLaPasivaDelPlaneta ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		Planeta propio = Juego.De (0) [0];
		Juego.Clic (consola, propio.transform.GetChild (4).FindChild ("EspecialHealing").position);
		Assert.False (propio.transform.GetChild (4).GetComponent<Animator> ().GetBool ("Especial"));
		Assert.True (propio.transform.GetChild (5).GetComponent<SpriteRenderer> ().enabled);

		Juego.Ordenar (consola, propio, Juego.NeutralCercano (propio));
		consola.Ejecutar ("wait 10");
		Assert.InRange (propio.vida, 53, 54);
	}

	[Fact]
	public void RevivirSalvaAlPlanetaUnaSolaVez ()
	{
		Juego.Cargar ("Tips 1", "Random 3");
		Competidor jugador = Juego.De (0) [0].GetCompetidor ();
		Planeta neutral = Juego.NeutralCercano (Juego.De (0) [0]);
		neutral.Pasiva (5);

		neutral.vida = 1;
		neutral.RecibirAtaque (jugador, false);
		Assert.Equal (15, neutral.vida);
		Assert.False (neutral.GetCompetidor ());

		neutral.vida = 1;
		neutral.RecibirAtaque (jugador, false);
		Assert.Same (jugador, neutral.GetCompetidor ());
	}
}
