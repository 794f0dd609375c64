using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>Loads the game scene through the example's builder and commands, from fresh prefs (one row of planets unless told).</summary>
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
		consola.Ejecutar ("pref Planetas 1");
		foreach (string pref in prefs)
			consola.Ejecutar ("pref " + pref);
		consola.Ejecutar ("load");
		return consola;
	}

	public static GameController Control => GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();

	public static Planeta[] Planetas => Object.FindObjectsOfType<Planeta> ();

	public static void Clic (Consola consola, Vector2 punto) => consola.Ejecutar (string.Format (CultureInfo.InvariantCulture, "click {0} {1}", punto.x, punto.y));

	/// <summary>Selects the origin and aims it at the target, as the player's two clicks do.</summary>
	public static void Ordenar (Consola consola, Planeta origen, Planeta destino)
	{
		Clic (consola, origen.transform.position);
		Clic (consola, destino.transform.position);
	}

	/// <summary>The unowned planet nearest to the given one.</summary>
	public static Planeta NeutralCercano (Planeta p) => Planetas.Where (n => !n.GetCompetidor ()).OrderBy (n => Vector2.Distance (n.transform.position, p.transform.position)).First ();

	public static Planeta[] De (int competidor) => Planetas.Where (p => p.GetCompetidor () && p.GetCompetidor ().GetIdCompetidor () == competidor).ToArray ();
}
