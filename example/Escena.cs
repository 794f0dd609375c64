using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game scene, built in code: just the objects, tags, children (in the order the scripts index
/// them), components and serialized values the scripts read. Sprites and clips are blank
/// placeholders; the idioma strings name their index.
/// </summary>
public static class Escena
{
	public const string Nombre = "Juego";

	public static readonly string[] Especiales = {
		"EspecialAttackImprovment", "EspecialFreeze", "EspecialStopHealing", "EspecialHealing", "EspecialInmunity", "EspecialRevivir"
	};

	public static void Registrar ()
	{
		Engine.SceneBuilders [Nombre] = Construir;
	}

	static GameObject Nuevo (string nombre, Transform padre, Vector3 posicion, params Type[] tipos)
	{
		GameObject g = new GameObject (nombre, tipos);
		g.transform.parent = padre;
		g.transform.localPosition = posicion;
		return g;
	}

	static GameObject UI (string nombre, Transform padre, params Type[] tipos) => Nuevo (nombre, padre, Vector3.zero, tipos.Append (typeof (RectTransform)).ToArray ());

	static Sprite[] Sprites (string nombre, int n) => Enumerable.Range (0, n).Select (i => new Sprite { name = nombre + " " + i }).ToArray ();

	static void Serializado (object o, string campo, object valor) => o.GetType ().GetField (campo, BindingFlags.NonPublic | BindingFlags.Instance).SetValue (o, valor);

	static GameObject ConTag (GameObject g, string tag)
	{
		g.tag = tag;
		return g;
	}

	static void Construir ()
	{
		new GameObject ("EventSystem", typeof (EventSystem));

		// The camera wakes before GameController, which hands it the first planet.
		GameObject camara = ConTag (new GameObject ("Main Camera", typeof (Camera), typeof (CameraSeguirPlaneta)), "MainCamera");
		camara.transform.position = new Vector3 (0, 0, -10);
		GameObject fondo = Nuevo ("BackGround", camara.transform, new Vector3 (0, 0, 10), typeof (SpriteRenderer), typeof (CameraBackground), typeof (CircleCollider2D));
		fondo.transform.localScale = new Vector3 (1.75f, 2, 1);
		fondo.GetComponent<CircleCollider2D> ().radius = 6;
		fondo.GetComponent<CameraBackground> ().camera = camara.GetComponent<Camera> ();
		fondo.GetComponent<CameraBackground> ().fondos = Sprites ("fondo", 3);
		ConTag (Nuevo ("Datos", camara.transform, new Vector3 (0, -4, 10)), "Datos");

		Transform canvas = ConTag (new GameObject ("Canvas", typeof (RectTransform)), "Canvas").transform;
		Transform pausa = UI ("StrategyPause", canvas, typeof (StrategyPause)).transform;
		UI ("Icono", pausa, typeof (Image));
		UI ("Texto", pausa, typeof (Text));
		UI ("AroEfecto", pausa, typeof (Image));

		Transform levelUp = UI ("LevelUpBtn", canvas, typeof (Animator), typeof (AudioSource)).transform;
		UI ("Texto", levelUp, typeof (Text), typeof (AudioSource));
		foreach (string boton in new[] { "ReducirEnfriamiento", "AumentarDaño", "AumentarVelocidad", "AumentarResistencia" })
			UI (boton, levelUp, typeof (Image));

		Transform menu = UI ("MenuBtn", canvas, typeof (Animator)).transform;
		foreach (string boton in new[] { "Icono", "Reiniciar", "Salir", "GuideTipsBtn", "CamaraIABtn" })
			UI (boton, menu, typeof (Image));

		GameObject tips = UI ("Tips", canvas);
		UI ("Tip", tips.transform, typeof (Text));
		tips.SetActive (false);
		UI ("Texto", UI ("FreePlanet", canvas, typeof (Image)).transform, typeof (Text));
		UI ("EsperandoIntersticial", canvas).SetActive (false);

		Transform experiencia = UI ("Experiencia", canvas).transform;
		RectTransform barra = (RectTransform)UI ("Barra", experiencia, typeof (Image)).transform;
		UI ("Nivel", experiencia, typeof (Text)).GetComponent<Text> ().text = "LEVEL 0";
		GameObject info = UI ("Info", UI ("InfoPanel", canvas).transform, typeof (Text));
		info.transform.parent.gameObject.SetActive (false);

		Transform prefabs = new GameObject ("Prefabs").transform;
		prefabs.gameObject.SetActive (false);

		GameObject planeta = ConTag (Nuevo ("Planeta", prefabs, Vector3.zero, typeof (SpriteRenderer), typeof (LineRenderer), typeof (CircleCollider2D), typeof (Planeta)), "Planeta");
		planeta.GetComponent<Planeta> ().revivirSprites = Sprites ("revivir", 20);
		Nuevo ("AroSeleccion", planeta.transform, Vector3.zero, typeof (SpriteRenderer));
		Nuevo ("AroAtaque", planeta.transform, Vector3.zero, typeof (SpriteRenderer));
		Nuevo ("Vida", planeta.transform, Vector3.zero, typeof (TextMesh), typeof (Renderer));
		Nuevo ("Aro2", planeta.transform, Vector3.zero, typeof (SpriteRenderer));
		Transform especiales = Nuevo ("Especiales", planeta.transform, Vector3.zero, typeof (Animator), typeof (LineRenderer)).transform;
		for (int i = 0; i < Especiales.Length; i++) {
			double angulo = i * Math.PI / 3;
			GameObject especial = ConTag (Nuevo (Especiales [i], especiales, new Vector3 ((float)(0.85 * Math.Cos (angulo)), (float)(0.85 * Math.Sin (angulo)), 0), typeof (CircleCollider2D)), "Especial");
			especial.GetComponent<CircleCollider2D> ().radius = 0.15f;
		}
		Nuevo ("AroCuracion", planeta.transform, Vector3.zero, typeof (SpriteRenderer));
		GameObject inmunidad = ConTag (Nuevo ("Inmunidad", planeta.transform, Vector3.zero, typeof (CircleCollider2D)), "Inmunity");
		inmunidad.GetComponent<CircleCollider2D> ().radius = 0.8f;
		inmunidad.SetActive (false);
		Nuevo ("Revivir", planeta.transform, Vector3.zero, typeof (SpriteRenderer));

		GameObject[] ataques = new GameObject[3];
		for (int i = 0; i < ataques.Length; i++) {
			ataques [i] = Nuevo ("Ataque" + (i + 1), prefabs, Vector3.zero, typeof (SpriteRenderer), typeof (CircleCollider2D), typeof (Ataque));
			ataques [i].GetComponent<CircleCollider2D> ().radius = 0.1f;
			ataques [i].GetComponent<Ataque> ().criticoFX = Sprites ("critico", 3);
			Nuevo ("Estela", ataques [i].transform, Vector3.zero, typeof (SpriteRenderer));
			Nuevo ("Critico", ataques [i].transform, Vector3.zero, typeof (SpriteRenderer)).SetActive (false);
		}

		GameObject agujero = ConTag (Nuevo ("AgujeroNegro", prefabs, Vector3.zero, typeof (Animator), typeof (CircleCollider2D), typeof (AgujeroNegro)), "AgujeroNegro");

		GameObject control = ConTag (new GameObject ("GameController", typeof (GameController), typeof (GoogleMobileAdsDemoScript), typeof (SimpleAds)), "GameController");
		GameController gc = control.GetComponent<GameController> ();
		gc.idioma = Enumerable.Range (0, 27).Select (i => "idioma " + i).ToArray ();
		gc.coloresCompetidores = new List<Color> {
			new Color (0.2f, 0.6f, 1, 1), Color.red, new Color (0.2f, 0.8f, 0.2f, 1), Color.yellow,
			new Color (1, 0.5f, 0, 1), new Color (0.7f, 0.3f, 1, 1), Color.cyan, new Color (1, 0.4f, 0.7f, 1)
		};
		gc.spritesPlaneta = Sprites ("planeta", 4);
		gc.btnIdioma = Sprites ("boton", 8);
		gc.audioSource = control.AddComponent<AudioSource> ();
		gc.planetaAudioSource = control.AddComponent<AudioSource> ();
		gc.audioPlanetas = new[] { new AudioClip { name = "seleccion" }, new AudioClip { name = "objetivo" } };
		gc.prefabPlaneta = planeta;
		gc.prefabCompetidor = Nuevo ("Competidor", prefabs, Vector3.zero, typeof (Competidor));
		gc.prefabAtaques = ataques;
		gc.prefabAtaque = ataques [0];
		gc.agujeroNegro = agujero;
		gc.barraExperiencia = barra;
		gc.menuCamTip = new[] { menu.GetChild (3).GetComponent<Image> (), menu.GetChild (4).GetComponent<Image> () };
		gc.background = fondo.transform;
		gc.infoUI = info;
		gc.googleAds = control.GetComponent<GoogleMobileAdsDemoScript> ();
		Serializado (gc.googleAds, "bannerId", "banner-juego");
		Serializado (gc.googleAds, "interstitialId", "intersticial-juego");
		Serializado (control.GetComponent<SimpleAds> (), "gameID", "juego");
	}
}
