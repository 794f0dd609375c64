using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's input and screen: each command line becomes input for the engine's frames, and
/// show prints the screen as text.
/// </summary>
public class Consola
{
	static float F (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	public string Ejecutar (string linea)
	{
		string[] p = linea.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (p.Length == 0 ? "" : p [0]) {
		case "":
			break;
		case "pref":
			PlayerPrefs.SetInt (p [1], int.Parse (p [2]));
			break;
		case "load":
			SceneManager.LoadScene (Escena.Nombre);
			Engine.Frame ();
			break;
		case "wait":
			for (int i = Mathf.RoundToInt (F (p [1]) / Engine.FrameTime); i > 0; i--)
				Engine.Frame ();
			break;
		case "click":
			Raton (Pantalla (p [1], p [2]), true);
			Raton (Input.mousePosition, false);
			break;
		case "drag":
			Vector3 a = Pantalla (p [1], p [2]), b = Pantalla (p [3], p [4]);
			for (int i = 0; i <= 10; i++)
				Raton (a + (b - a) * (i / 10f), true);
			Raton (b, false);
			break;
		case "scroll":
			Input.scrollWheel = F (p [1]);
			Engine.Frame ();
			Input.scrollWheel = 0;
			break;
		case "pinch":
			// Two touches 100 px apart that have just closed in by D px.
			Vector2 c = new Vector2 (640, 360), d = new Vector2 (F (p [1]) / 2, 0), r = new Vector2 (50, 0);
			Input.touches = new[] { new Touch { position = c - r, deltaPosition = d }, new Touch { position = c + r, deltaPosition = Vector2.zero - d } };
			Engine.Frame ();
			Input.touches = new Touch[0];
			break;
		case "press":
			return Presionar (p [1], p.Length > 2 ? p [2] : null);
		case "show":
			return Mostrar ();
		default:
			return "unknown command: " + p [0] + "\n";
		}
		return "";
	}

	static Vector3 Pantalla (string x, string y) => Camera.main.WorldToScreenPoint (new Vector3 (F (x), F (y), 0));

	static void Raton (Vector3 pantalla, bool pulsado)
	{
		Input.mousePosition = pantalla;
		Input.mouseHeld = pulsado;
		Engine.Frame ();
	}

	/// <summary>Does what a UI button does: calls a public method of the scene's component.</summary>
	static string Presionar (string destino, string arg)
	{
		string[] partes = destino.Split ('.');
		MonoBehaviour componente = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ().FirstOrDefault (m => m.GetType ().Name == partes [0]);
		if (componente == null)
			return "no " + partes [0] + " in the scene\n";
		MethodInfo metodo = componente.GetType ().GetMethod (partes [1]);
		object[] args = metodo.GetParameters ().Select (pi => Argumento (pi.ParameterType, arg)).ToArray ();
		if (metodo.Invoke (componente, args) is IEnumerator rutina)
			componente.StartCoroutine (rutina);
		return "";
	}

	static object Argumento (Type tipo, string arg)
	{
		if (tipo == typeof (bool))
			return bool.Parse (arg);
		GameObject g = UnityEngine.Object.FindObjectsOfType<GameObject> ().First (o => o.name == arg);
		return tipo == typeof (GameObject) ? g : g.GetComponent (tipo);
	}

	static string Mostrar ()
	{
		StringBuilder s = new StringBuilder ();
		s.AppendLine ($"scene {Application.loadedLevelName}  timeScale {Time.timeScale}");
		GameObject control = GameObject.FindGameObjectWithTag ("GameController");
		if (control == null)
			return s.ToString ();
		GameController gc = control.GetComponent<GameController> ();
		Transform canvas = GameObject.FindGameObjectWithTag ("Canvas").transform;
		s.AppendLine ("paused " + gc.IsPaused ());
		foreach (Planeta p in UnityEngine.Object.FindObjectsOfType<Planeta> ()) {
			Transform t = p.transform;
			List<string> aros = new List<string> ();
			if (t.GetChild (0).gameObject.activeSelf)
				aros.Add ("selected");
			if (t.GetChild (1).gameObject.activeSelf)
				aros.Add ("attacked");
			if (t.GetChild (4).GetComponent<Animator> ().GetBool ("Especial"))
				aros.Add ("specials");
			if (t.GetChild (5).GetComponent<SpriteRenderer> ().enabled)
				aros.Add ("healing");
			if (t.GetChild (6).gameObject.activeSelf)
				aros.Add ("immune");
			int dueno = p.GetCompetidor () ? p.GetCompetidor ().GetIdCompetidor () : -1;
			s.AppendLine ($"planet {p.name} {(Vector2)t.position} owner {dueno} health {t.GetChild (2).GetComponent<TextMesh> ().text} {string.Join (" ", aros)}");
		}
		foreach (Ataque a in UnityEngine.Object.FindObjectsOfType<Ataque> ())
			s.AppendLine ($"attack {(Vector2)a.transform.position}{(a.transform.GetChild (1).gameObject.activeSelf ? " critical" : "")}");
		foreach (GameObject g in GameObject.FindGameObjectsWithTag ("AgujeroNegro"))
			s.AppendLine ($"black hole {(Vector2)g.transform.position} scale {g.transform.localScale.x:0.00}");
		if (canvas.FindChild ("Tips").gameObject.activeSelf)
			s.AppendLine ("tip: " + canvas.FindChild ("Tips").GetChild (0).GetComponent<Text> ().text);
		s.AppendLine ($"level: {gc.barraExperiencia.parent.FindChild ("Nivel").GetComponent<Text> ().text}  bar {gc.barraExperiencia.localScale.x:0.00}");
		Animator levelUp = canvas.FindChild ("LevelUpBtn").GetComponent<Animator> ();
		s.AppendLine ($"level-up: waiting {levelUp.GetBool ("NivelSubido")}  panel {levelUp.GetBool ("LevelUp")}  menu {canvas.FindChild ("MenuBtn").GetComponent<Animator> ().GetBool ("Menu")}");
		s.AppendLine ($"info panel {gc.infoUI.transform.parent.gameObject.activeSelf}  info {gc.infoUI.activeSelf}  pause ring {canvas.FindChild ("StrategyPause").GetComponent<StrategyPause> ().enabled}");
		Camera camara = Camera.main;
		s.AppendLine ($"camera {(Vector2)camara.transform.position} size {camara.orthographicSize:0.00}  backdrop {gc.background.GetComponent<SpriteRenderer> ().sprite} scale {gc.background.localScale.x:0.00}");
		s.AppendLine ($"music {gc.audioSource.clip} playing {gc.audioSource.isPlaying}");
		s.AppendLine ($"banner {gc.googleAds.bannerView.posicion} shown {gc.googleAds.bannerView.visible}  interstitial loaded {gc.googleAds.interstitial.IsLoaded ()} shown {gc.googleAds.interstitial.mostrado}");
		s.AppendLine ($"free planet button {canvas.FindChild ("FreePlanet").gameObject.activeSelf}  waiting for interstitial {canvas.FindChild ("EsperandoIntersticial").gameObject.activeSelf}");
		return s.ToString ();
	}
}
