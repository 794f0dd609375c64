/*
 * Starting from saved settings gives eight planets with one each for competitors 0, 1 and 2, a
 * paused start showing the chosen tip, music, banner and level text, then the backdrop; loading
 * again with the same Random seed repeats every name and position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartidaTest
{
	[Fact]
	public void LaPartidaEmpiezaDesdeLosAjustesGuardados ()
	{
		Consola consola = Juego.Cargar ("Planetas 2", "Enemigos 2", "Random 7", "Idioma 12");
		string[] disposicion = Juego.Planetas.Select (p => p.name + p.transform.position).ToArray ();

		Assert.Equal (8, Juego.Planetas.Length);
		Assert.Single (Juego.De (0));
		Assert.Single (Juego.De (1));
		Assert.Single (Juego.De (2));
		Assert.True (Juego.Control.IsPaused ());
		string pantalla = consola.Ejecutar ("show");
		Assert.Contains ("tip: idioma 12", pantalla);
		Assert.Contains ("music 0 playing True", pantalla);
		Assert.Contains ("banner Bottom shown True", pantalla);
		Assert.Contains ("level: idioma 250", pantalla);
		consola.Ejecutar ("wait 0.1");
		Assert.Contains ("backdrop fondo", consola.Ejecutar ("show"));

		Juego.Cargar ("Planetas 2", "Enemigos 2", "Random 7", "Idioma 12");
		Assert.Equal (disposicion, Juego.Planetas.Select (p => p.name + p.transform.position).ToArray ());
	}
}
