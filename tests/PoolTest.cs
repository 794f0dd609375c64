/*
 * Checks that the attack pool hands out active objects with an Ataque component, deactivates
 * returned ones and queues them behind every object still waiting.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PoolTest
{
	[Fact]
	public void ElPoolDaAtaquesDelFrenteYLosRecibeAlFinal ()
	{
		Juego.Cargar ();
		GameController gc = Juego.Control;

		GameObject primero = gc.SacarAtaquePool ();
		Assert.True (primero.activeInHierarchy);
		Assert.NotNull (primero.GetComponent<Ataque> ());
		gc.PonerAtaquePool (primero);
		Assert.False (primero.activeSelf);

		List<GameObject> sacados = new List<GameObject> ();
		// Drains the pool until SacarAtaquePool returns null, so the count equals the pool's full
		// size.
		for (GameObject g = gc.SacarAtaquePool (); g != null; g = gc.SacarAtaquePool ())
			sacados.Add (g);
		Assert.Equal (gc.poolAtaqueSize, sacados.Count);
		Assert.NotSame (primero, sacados [0]);
		Assert.Same (primero, sacados [sacados.Count - 1]);
	}
}
