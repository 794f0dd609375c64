using System.Linq;
using UnityEngine;

/// <summary>Loads the game scene through the example's builder and commands, from fresh prefs.</summary>
static class Juego
{
	static Juego ()
	{
		Escena.Registrar ();
	}

	public static Consola Cargar (params string[] prefs)
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Consola consola = new Consola ();
		foreach (string pref in prefs)
			consola.Ejecutar ("pref " + pref);
		consola.Ejecutar ("load");
		return consola;
	}

	public static GameController Control => GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();

	public static Planeta[] Planetas => Object.FindObjectsOfType<Planeta> ();

	public static Planeta[] De (int competidor) => Planetas.Where (p => p.GetCompetidor () && p.GetCompetidor ().GetIdCompetidor () == competidor).ToArray ();
}
