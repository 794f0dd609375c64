/*
 * Checks black holes: with Planetas 2, one appears by 4.5 seconds at least a quarter of the planet
 * spacing from every planet and is gone 17 seconds later, and one placed halfway between two
 * planets swallows the attack sent across it.
 */
using UnityEngine;
using Xunit;

public class AgujeroNegroTest
{
	[Fact]
	public void LosAgujerosNegrosAparecenLejosDeLosPlanetasYSeDesvanecen ()
	{
		Consola consola = Juego.Cargar ("Planetas 2", "Tips 1", "Random 3");
		consola.Ejecutar ("wait 4.5");
		GameObject agujero = GameObject.FindGameObjectWithTag ("AgujeroNegro");
		Assert.NotNull (agujero);
		foreach (Planeta p in Juego.Planetas)
			Assert.True (Vector2.Distance (p.transform.position, agujero.transform.position) >= Juego.Control.distanciaPlanetas / 4);

		consola.Ejecutar ("wait 17");
		// A destroyed object converts to false in the stub, so this passes once the hole is gone.
		Assert.False (agujero);
	}

	[Fact]
	public void UnAgujeroNegroSeTragaLosAtaquesQueLoCruzan ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		Planeta propio = Juego.De (0) [0], neutral = Juego.NeutralCercano (propio);
		Object.Instantiate (Juego.Control.agujeroNegro, (propio.transform.position + neutral.transform.position) * 0.5f, Quaternion.identity);
		Juego.Ordenar (consola, propio, neutral);
		consola.Ejecutar ("wait 4");
		Assert.Equal (35, neutral.vida);
		Assert.Equal (0, propio.GetCompetidor ().GetExperiencia ());
	}
}
