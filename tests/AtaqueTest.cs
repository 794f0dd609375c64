/*
 * Follows attacks from order to outcome: two clicks select a planet and mark a target, the attack
 * flies and conquers, rivals attack only after the player's first order and then level up,
 * criticals grow with level, and conquest pays experience. Child 1 of a planet marks it as a
 * target; child 1 of an attack marks a critical.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AtaqueTest
{
	[Fact]
	public void UnAtaqueOrdenadoVuelaYConquistaElPlanetaNeutral ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		Planeta propio = Juego.De (0) [0], neutral = Juego.NeutralCercano (propio);

		Juego.Clic (consola, propio.transform.position);
		Assert.True (propio.transform.GetChild (0).gameObject.activeSelf);
		Juego.Clic (consola, neutral.transform.position);
		Assert.True (neutral.transform.GetChild (1).gameObject.activeSelf);
		consola.Ejecutar ("wait 0.5");
		Assert.NotEmpty (Object.FindObjectsOfType<Ataque> ());

		consola.Ejecutar ("wait 80");
		Assert.Same (propio.GetCompetidor (), neutral.GetCompetidor ());
		Assert.True (propio.GetCompetidor ().GetNivel () > 0);
	}

	[Fact]
	public void LosRivalesAtacanTrasElPrimerAtaqueYSubenDeNivel ()
	{
		Consola consola = Juego.Cargar ("Enemigos 1", "Tips 1", "Random 3");
		Planeta propio = Juego.De (0) [0], rival = Juego.De (1) [0];
		Competidor ia = rival.GetCompetidor ();
		// Rivals stay idle until the player acts: five seconds pass with no attack in flight.
		consola.Ejecutar ("wait 5");
		Assert.Empty (Object.FindObjectsOfType<Ataque> ());

		Juego.Ordenar (consola, propio, rival);
		consola.Ejecutar ("wait 0.5");
		// The planet nearest the rival, other than the rival itself, shows the target marker.
		Planeta cercano = Juego.Planetas.Where (p => p != rival).OrderBy (p => Vector2.Distance (p.transform.position, rival.transform.position)).First ();
		Assert.True (cercano.transform.GetChild (1).gameObject.activeSelf);

		consola.Ejecutar ("wait 60");
		Assert.True (ia.GetNivel () > 0);
		// Any one upgrade moves at least one of these four stats past its bound, so passing means
		// an upgrade was taken.
		Assert.True (ia.GetEnfriamientoDelAtaque () < 2 || ia.GetVelocidadDelAtaque () > 2 || ia.GetResistencia () < 1 || ia.GetDañoDelAtaque () > 1);
	}

	[Fact]
	public void ElCriticoCreceConElNivelYDuplicaElDaño ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		Competidor jugador = Juego.De (0) [0].GetCompetidor ();
		GameObject prefab = Juego.Control.GetPrefabAtaques () [0];
		System.Func<int> criticos = () => Enumerable.Range (0, 100).Count (i => {
			GameObject ataque = (GameObject)Object.Instantiate (prefab, new Vector3 (20, 20, 0), Quaternion.identity);
			ataque.GetComponent<Ataque> ().Configurar (jugador, 0, new Vector2 (20, 20), Quaternion.identity, Juego.Control);
			return ataque.transform.GetChild (1).gameObject.activeSelf;
		});
		// At level 0 none of 100 fresh attacks is critical; after 100 levels, one big grant and
		// 0.2 seconds each, all 100 are.
		Assert.Equal (0, criticos ());
		for (int i = 0; i < 100; i++) {
			jugador.SumarExperiencia (100000);
			consola.Ejecutar ("wait 0.2");
		}
		Assert.Equal (100, criticos ());

		Planeta neutral = Juego.NeutralCercano (Juego.De (0) [0]);
		neutral.RecibirAtaque (jugador, true);
		// Damage 1 is doubled by the critical, so life drops by 2 to 33, then by 1 to 32 on a
		// normal hit.
		Assert.Equal (33, neutral.vida);
		neutral.RecibirAtaque (jugador, false);
		Assert.Equal (32, neutral.vida);
	}

	[Fact]
	public void ConquistarDaDiezPorUnNeutralYVeinticincoPorUnRival ()
	{
		Juego.Cargar ("Enemigos 1", "Tips 1", "Random 3");
		Competidor jugador = Juego.De (0) [0].GetCompetidor ();
		Planeta neutral = Juego.NeutralCercano (Juego.De (0) [0]), rival = Juego.De (1) [0];

		neutral.vida = 1;
		neutral.RecibirAtaque (jugador, false);
		Assert.Same (jugador, neutral.GetCompetidor ());
		Assert.Equal (10, jugador.GetExperiencia ());

		rival.vida = 1;
		rival.RecibirAtaque (jugador, false);
		Assert.Same (jugador, rival.GetCompetidor ());
		// 10 for the neutral plus 25 for the rival makes 35, and taking its only planet leaves
		// competitor 1 with none.
		Assert.Equal (35, jugador.GetExperiencia ());
		Assert.Empty (Juego.De (1));
	}
}
