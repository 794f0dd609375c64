/*
 * Sets up and runs one match of a planet-conquest game in Unity. Awake reads settings from
 * PlayerPrefs, seeds the random generator, fills a pool of attack objects, creates the competitors
 * and a grid of planets, gives each competitor one random starting planet, and translates the UI.
 * Update handles zoom, taps and background dragging, and a tap goes through PlanetaSeleccionado to
 * either select one of the player's planets or attack from the selected one. Coroutines check for
 * the end of the match, spawn black holes on a cooldown, and wait for an interstitial ad before
 * reloading a scene or giving a free planet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Needs an object tagged Canvas with children StrategyPause, LevelUpBtn, MenuBtn, Tips/Tip,
/// FreePlanet and EsperandoIntersticial, at least one object tagged Datos, and a main camera with
/// CameraSeguirPlaneta; Awake looks these up by name and by child index, so the child order
/// matters.
/// </summary>
public class GameController : MonoBehaviour {

	//---------------------------------------CONFIGURACION
	//-----------------------GENERALES
	public float distanciaPlanetas = 2.5f;
	/// <summary>
	/// Awake overwrites this value: x is the column count (Planetas + 2) and y is the row count
	/// (Planetas), so a Planetas setting of 3 gives a 5 by 3 grid of 15 planets.
	/// </summary>
	public Vector2 matrizPlanetas = new Vector2(4,3);
	
	//VARIABLES AUXILIARES
	private Vector3 barraEscala;

	/// <summary>
	/// LevelUp toggles this flag, and the upgrade buttons do nothing while it is false.
	/// </summary>
	private bool levelUp;

	//ANIMATORS
	private Animator levelUpAnimator;
	private Animator menuAnimator;

	private GameObject levelUpBtn;

	//TIPS
	private Text tips;
	private GameObject tipsUI;
	private bool tipLevelUp;
	/// <summary>
	/// PartidaFinalizada sets this flag; it stops the IniciarUpdate loop and makes CerrarTip leave
	/// for the Idioma scene.
	/// </summary>
	private bool partidaTeriminada;
	private bool tipPause;
	/// <summary>
	/// Tip strings are read as a base index plus idiomaSeleccionado, so the selected language
	/// shifts every lookup by that offset; indices 24 to 26 are read directly to relabel controls.
	/// </summary>
	public string[] idioma;
	//

	//MUSICA
	public AudioSource audioSource;
	private AudioClip audioClip;

	public Sprite[] spritesPlaneta;

	//TRADUCCION
	public Sprite[] btnIdioma;
	//

	// CAMBIOS RANDOM
	private int random;

	private GameObject pausaEstrategica;
	/// <summary>
	/// Counts levels gained but not yet spent. NivelSubido adds one and each successful upgrade
	/// removes one; when it reaches zero the panel closes, so gaining two levels allows two
	/// upgrades.
	/// </summary>
	private int levelUpAcumulado;
	private AudioSource mejoraSonido;

	//SONIDO PLANETA
	public AudioSource planetaAudioSource;
	public AudioClip[] audioPlanetas;
	private Camera camara;
	private CameraSeguirPlaneta cameraSeguirPlaneta;
	private Planeta planetaSeleccionado;
	/// <summary>
	/// Holds planets in creation order, and each planet's name is its index in this array.
	/// </summary>
	private GameObject[] planetas; // ARRAY DE LOS PLANETAS
	//

	//COMPETIDORES
	public GameObject prefabPlaneta;
	/// <summary>
	/// Awake removes each color as it assigns it, so competitors never share a color; the list must
	/// hold at least cantidadCompetidores entries.
	/// </summary>
	public List<Color> coloresCompetidores;
	public GameObject prefabCompetidor;
	/// <summary>
	/// Index 0 is the player; PlanetaSeleccionado treats owner id 0 as the player's own planet.
	/// </summary>
	private Competidor[] competidores;
	public int cantidadCompetidores;
	//

	//ATAQUES
	public GameObject[] prefabAtaques;
	/// <summary>
	/// Filled with every Planeta in the scene after the grid is built; its order is not tied to the
	/// order of planetas.
	/// </summary>
	private Planeta[] planetasPlaneta;
	private int ataquesTotales;

	//AtaquesPool
	public GameObject prefabAtaque;
	/// <summary>
	/// Fixes how many attacks can be active at once, because SacarAtaquePool returns null once all
	/// of them are taken.
	/// </summary>
	public int poolAtaqueSize = 500;
	private List<GameObject> poolAtaques;
	private GameObject ataquesContenedor;

	//BARRA DE EXPERIENCIA
	public RectTransform barraExperiencia;

	//MOBIL
	private bool tipEstrategicPause;
	public UnityEngine.UI.Image[] menuCamTip;
	/// <summary>
	/// PlayerPrefs "Tips" stores 0 for on and 1 for off, the reverse of this flag.
	/// </summary>
	private bool guideTips = true;
	private int idiomaSeleccionado = 1;

	//FONDO
	private GameObject[] datos;
	private Vector3 escalaInicial;
	private Vector3 posicionInicial;
	public Transform background;

	//AGUJEROS 
	public GameObject agujeroNegro;
	private float agujeroNegroCoolDown;

	//PARTIDA
	public UnityEngine.Vector2 startPos = Vector2.zero;
	/// <summary>
	/// When true, selecting a planet moves the camera onto it; PlayerPrefs "CamaraIA" uses 0 for
	/// on.
	/// </summary>
	private bool camaraIA = true;
	private bool partidaIniciada;
	private float aumentoVelocidadAtaque = 0.5f;

	//INFO
	public GameObject infoUI;
	public GameObject infoBtn;

	//PAUSA
	private bool pausa;
	/// <summary>
	/// Applied to Time.timeScale only when it is greater than 1.
	/// </summary>
	public float timeScale = 1;

	//GOOGLE ADS
	public GoogleMobileAdsDemoScript googleAds;

	//DIFICULTAD
	private static Dictionary<string, int> dd;

	#region Metodos

	private void Awake ()
	{
		// A nonzero stored seed (RestartGame saves one) rebuilds the same planet layout. Zero
		// picks a new seed from 1 to 49999 and keeps it in random so a restart can reuse it.
		random = PlayerPrefs.GetInt ("Random");
		if (random != 0) {
			Random.seed = random;
		} else {
			random = Random.Range (1, 50000);
			Random.seed = random;
		}

		infoUI.SetActive (false);

		poolAtaques = new List<GameObject> ();
		ataquesContenedor = new GameObject ("AtaquesPool");
		// The pool is filled before anything can request an attack; PonerAtaquePool disables each
		// new object.
		for (int i = 0; i < poolAtaqueSize; i++) {
			GameObject ataque = Instantiate (prefabAtaque, Vector2.zero, Quaternion.identity) as GameObject;
			ataque.transform.parent = ataquesContenedor.transform;
			PonerAtaquePool (ataque);
		}

		//mobil
		guideTips = PlayerPrefs.GetInt ("Tips") == 0;

		camaraIA = PlayerPrefs.GetInt ("CamaraIA") == 0;

		// A grey icon shows that the setting is off: menuCamTip[0] is for tips and menuCamTip[1]
		// is for the camera.
		if (!guideTips) {
			menuCamTip [0].color = Color.gray;
		}
		if (!camaraIA) {
			menuCamTip [1].color = Color.gray;
		}

		pausaEstrategica = GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("StrategyPause").gameObject;

		matrizPlanetas = new Vector2 (PlayerPrefs.GetInt ("Planetas") + 2, PlayerPrefs.GetInt ("Planetas"));

		// The music clip is loaded from Resources by the stored number used as its name.
		audioClip = Resources.Load<AudioClip> (PlayerPrefs.GetInt ("Musica").ToString ());
		audioSource.clip = audioClip;
		audioSource.Play ();
		
		planetas = new GameObject[Mathf.RoundToInt (matrizPlanetas.x * matrizPlanetas.y)];

		// One player plus the number of enemies from the "Enemigos" setting.
		cantidadCompetidores = (1 + PlayerPrefs.GetInt ("Enemigos"));
		competidores = new Competidor[cantidadCompetidores];
		for (int i = 0; i < cantidadCompetidores; i++) {
			GameObject comp = Instantiate (prefabCompetidor, Vector2.zero, Quaternion.identity) as GameObject;
			Competidor c = comp.GetComponent<Competidor> ();
			c.SetIdCompetidor (i);
			// The player takes the color at index "Color", and enemies take whatever is first in
			// the list. With colors [A,B,C,D] and Color 2, the player gets C, the list becomes
			// [A,B,D], and the enemies get A and then B.
			if (i == 0) {
				comp.GetComponent<Competidor> ().SetColorCompetidor (coloresCompetidores [PlayerPrefs.GetInt ("Color")]);
				coloresCompetidores.RemoveAt (PlayerPrefs.GetInt ("Color"));
			} else {
				comp.GetComponent<Competidor> ().SetColorCompetidor (coloresCompetidores [0]);
				coloresCompetidores.RemoveAt (0);

			}
			competidores [i] = c;
		}

		// Centres the grid on the origin. With 5 columns x starts at -2 and j runs -2..2; with 4
		// columns it runs -1.5..1.5. Each cell moves by up to ±0.3 and is then scaled by
		// distanciaPlanetas.
		float x = (matrizPlanetas.x - 1) / -2;
		float y = (matrizPlanetas.y - 1) / -2;
		int cont = 0;

		for (float j = x; j <= -x; j++) {
			for (float w = y; w <= -y; w++) {
				Vector2 lugar2 = new Vector2 (j + Random.Range (-0.3f, 0.3f), w + Random.Range (-0.3f, 0.3f));
				GameObject planeta = Instantiate (prefabPlaneta, lugar2 * distanciaPlanetas, Quaternion.identity) as GameObject;
				planeta.GetComponent<SpriteRenderer> ().sprite = spritesPlaneta [Random.Range (0, spritesPlaneta.Length)];
				planeta.name = cont.ToString ();
				planetas [cont++] = planeta;
			}
		}

		// Gives each competitor a different free planet by retrying random indices until it finds
		// one with no owner, so there must be more planets than competitors.
		for (int i = 0; i < cantidadCompetidores; i = i + 1) {
			
			int rand = Random.Range (0, planetas.Length);
			while (planetas [rand].GetComponent<Planeta> ().GetCompetidor () != null) {
				rand = Random.Range (0, planetas.Length);
			}
			planetas [rand].GetComponent<Planeta> ().Conquistado (competidores [i], true);

		}

		idiomaSeleccionado = PlayerPrefs.GetInt ("Idioma");
		// Stores a very small nonzero bar width; the bar only changes size when IniciarUpdate
		// applies barraEscala.
		ModificarBarraExperiencia (0.0001f);
		levelUpAnimator = GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("LevelUpBtn").GetComponent<Animator> ();
		menuAnimator = GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("MenuBtn").GetComponent<Animator> ();

		levelUpBtn = levelUpAnimator.gameObject;
		mejoraSonido = levelUpBtn.transform.GetChild (0).GetComponent<AudioSource> ();

		// Runs after the grid is created, so the array includes every new planet.
		planetasPlaneta = FindObjectsOfType<Planeta> ();
		tips = GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("Tips").transform.FindChild ("Tip").GetComponent<Text> ();
		tipsUI = tips.transform.parent.gameObject;

		// The tip panel starts hidden; the MostrarTip call after it shows the opening tip only
		// when guide tips are on.
		tipsUI.SetActive (false);

		MostrarTip (idioma [0 + idiomaSeleccionado]);

//----------------------------------------------------------CAMARA

		camara = Camera.main;
		cameraSeguirPlaneta = camara.GetComponent<CameraSeguirPlaneta> ();

//---------------------------------------------------IDIOMA BOTONES

		if (PlayerPrefs.GetInt ("Idioma") != 0) {
			// With a non-default language, the button labels and sprites are replaced by child
			// index, which relies on the order of the children in the hierarchy.
			levelUpBtn.transform.GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = idioma [26];
			levelUpBtn.transform.GetChild (1).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [0];
			levelUpBtn.transform.GetChild (2).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [1];
			levelUpBtn.transform.GetChild (3).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [2];
			levelUpBtn.transform.GetChild (4).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [3];
			barraExperiencia.parent.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = idioma [25] + "0";
			pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = idioma [24];

			menuAnimator.transform.GetChild (1).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [4];
			menuAnimator.transform.GetChild (2).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [5];
			menuAnimator.transform.GetChild (3).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [6];
			menuAnimator.transform.GetChild (4).gameObject.GetComponent<UnityEngine.UI.Image> ().sprite = btnIdioma [7];

			GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("FreePlanet").GetChild (0).GetComponent<UnityEngine.UI.Text> ().text = "PLANETA\nGRATIS";
		}

//----------------------------------------------------ACTIVADOR COROUTINE

		enabled = true;
		// Starts the loop that checks for a win or loss.
		StartCoroutine (IniciarUpdate ());

		// The camera starts on the player's first planet.
		cameraSeguirPlaneta.AsignarPlaneta (competidores [0].GetFirstPlanetAtBeggining ());

		datos = GameObject.FindGameObjectsWithTag ("Datos");

		// The first Datos object gives the base position that Update shifts as the zoom changes.
		escalaInicial = datos [0].transform.localScale;
		posicionInicial = datos [0].transform.localPosition;

		// The int overload of Random.Range leaves out its upper bound, so the first black hole
		// comes after 3 or 4 seconds.
		agujeroNegroCoolDown = Random.Range (3, 5);
		StartCoroutine (AgujeroNegro ());

		Banner ();
	}

	private void Update ()
	{
		// Values of 1 or less leave Time.timeScale alone, including the 0 set when a match ends.
		if (timeScale > 1) {
			Time.timeScale = timeScale;
		}
		//MOVIMIENTO CAMARA
		camara.orthographicSize -= Input.GetAxis ("Mouse ScrollWheel");
		camara.orthographicSize = Mathf.Max (camara.orthographicSize, 3);
		camara.orthographicSize = Mathf.Min (camara.orthographicSize, 15);

		// The ratio to a base size of 5 keeps the background and Datos the same size on screen. At
		// size 10 the ratio is 2, the background scales to 3.5 by 4, and Datos drop 5/10 = 0.5
		// below their starting height.
		float scaleAjuste = camara.orthographicSize / 5;

		background.transform.localScale = new Vector3 (1.75f * scaleAjuste, 2f * scaleAjuste, 1);
		foreach (GameObject dato in datos) {
			dato.transform.localScale = new Vector3 (scaleAjuste / 2, scaleAjuste / 2, scaleAjuste / 2);
			dato.transform.localPosition = new Vector3 (posicionInicial.x, posicionInicial.y - (5 / (camara.orthographicSize)), posicionInicial.z);
		}

		// Pinch zoom: fingers moving closer give a positive difference, and each pixel of it adds
		// 0.05 to the size, which zooms out.
		if (Input.touchCount == 2) {
			Touch touchZero = Input.GetTouch (0);
			Touch touchOne = Input.GetTouch (1);

			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

			float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

			float difference = prevMagnitude - currentMagnitude;

			if (camara.orthographic) {
				camara.orthographicSize += difference * 0.05f;
				camara.orthographicSize = Mathf.Max (camara.orthographicSize, 3);
				camara.orthographicSize = Mathf.Min (camara.orthographicSize, 15);
			}
		} else if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject ()) {
			// A raycast with a zero direction tests only the tapped point. Planeta tags go to
			// selection, and Especial tags run a passive on the root planet, chosen by the
			// object's name.
			if (Input.GetMouseButtonDown (0)) {
				Vector2 startPosMOV = camara.ScreenToWorldPoint (Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast (startPosMOV, Vector2.zero, Mathf.Infinity);
				if (hit.collider != null) {
					if (hit.collider.transform.tag == "Planeta") {
						PlanetaSeleccionado (hit.transform.gameObject.GetComponent<Planeta> ());
					} else if (hit.collider.transform.tag == "Especial") {
						PasivaSeleccionada (hit.collider.transform.root.gameObject.GetComponent<Planeta>(), hit.collider.transform.gameObject.name);
						Debug.Log ("especial");
					}
				}
			}else if (Input.GetMouseButton (0)) {

				// Dragging only works on the object named BackGround. The first frame records
				// startPos, and each later frame moves the camera and records a new startPos.
				Vector2 startPos2 = camara.ScreenToWorldPoint (Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast (startPos2, Vector2.zero, Mathf.Infinity);
				if (hit.collider != null && hit.transform.gameObject.name == "BackGround") {
					if (startPos == Vector2.zero) {
						startPos = startPos2;
					} else {
						MoverCamara (camara.ScreenToWorldPoint (Input.mousePosition) - (Vector3)startPos);
						startPos = camara.ScreenToWorldPoint (Input.mousePosition);
					}
				}
			} 
			// Releasing the button resets startPos to zero, which means no drag is in progress.
			if (Input.GetMouseButtonUp (0)) {
				startPos = Vector2.zero;
			}
		}
	}
	IEnumerator IniciarUpdate ()
	{
		while (!partidaTeriminada) {
			// Adds up the attacks of all competitors each tick; AtaquesTotales returns this sum.
			ataquesTotales = 0;
			foreach (Competidor c in competidores) {
				ataquesTotales += c.GetCantidadAtaques ();
			}

			barraExperiencia.localScale = barraEscala;

			// Owning all x*y planets wins, and owning none loses. PartidaFinalizada marks the match
			// as over, which ends this loop, so the result fires once even after the interstitial
			// restores timeScale.
			if (competidores [0].GetPlanetasConquistados () == matrizPlanetas.x * matrizPlanetas.y) {
				googleAds.RequestInterstitial ();
				PartidaFinalizada (true);
			}

			if (competidores [0].GetPlanetasConquistados () == 0) {
				googleAds.RequestInterstitial ();
				PartidaFinalizada (false);
			}
			yield return new WaitForSeconds (0.025f);
		}
	}

	/// <summary>
	/// Moves the camera a fixed 3 × fixedDeltaTime per call, against the drag direction; only the
	/// direction is used, not the length. With a fixedDeltaTime of 0.02 that is 0.06 units per
	/// frame.
	/// </summary>
	void MoverCamara (Vector2 punto)
	{
		cameraSeguirPlaneta.AsignarPlaneta (Vector3.zero);
		Vector2 pos = camara.transform.position - (Vector3)punto.normalized * Time.fixedDeltaTime * 3.0f;
		camara.transform.position = new Vector3 (pos.x, pos.y, camara.transform.position.z);
	}

	public void PlanetaSeleccionado (Planeta p)
	{
		// An unowned planet gives -1, so only planets owned by competitor 0 can be selected.
		if ((p.GetCompetidor () != null ? p.GetCompetidor ().GetIdCompetidor () : -1) == 0) {
			if (planetaSeleccionado != null) {
				planetaSeleccionado.HaSidoSeleccionado (false);
			}
			planetaAudioSource.clip = audioPlanetas [0];
			planetaAudioSource.Play ();
			planetaSeleccionado = p;
			planetaSeleccionado.HaSidoSeleccionado (true);
			if (camaraIA) {
				cameraSeguirPlaneta.AsignarPlaneta (planetaSeleccionado.transform.position);
			}
		} else {
			// Tapping any other planet attacks it from the selected planet. The first attack of
			// the match calls PartidaIniciada on every planet, once.
			if (planetaSeleccionado != null) {
				planetaSeleccionado.IniciarAtaque (p);
				if (!partidaIniciada) {
					partidaIniciada = true;
					foreach (Planeta pp in planetasPlaneta) {
						pp.PartidaIniciada ();
					}
				}
			}
			// The sound and ring effect play even when no planet is selected.
			planetaAudioSource.clip = audioPlanetas [1];
			planetaAudioSource.Play ();
			p.Aros2Efecto ();
		}
	}

	public void Deseleccion (Planeta p)
	{
		planetaSeleccionado = null;
		p.HaSidoSeleccionado (false);
	}

	public GameObject[] GetPrefabAtaques ()
	{
		return prefabAtaques;
	}

	#region LevelUp

	/// <summary>
	/// Each upgrade button works only while the panel is open, and uses up one stored level when it
	/// succeeds. The last level closes the panel through LevelUp and clears NivelSubido; a failed
	/// upgrade shows the maximum-reached tip.
	/// </summary>
	public void ReducirEnfriamientoBTN ()
	{
		if (levelUp) {
			if (competidores [0].ReducirEnfriamientoDelAtaque ()) {
				if (--levelUpAcumulado == 0) {
					LevelUp ();
					levelUpAnimator.SetBool ("NivelSubido", false);
				}
				mejoraSonido.Stop ();
				mejoraSonido.Play ();
			} else {
				TipEnfriamientoMax ();
			}
		}
	}

	/// <summary>
	/// The damage check comes before the increase, and a failed check shows no tip.
	/// </summary>
	public void AumentarDañoBTN ()
	{
		if (levelUp) {
			if (competidores [0].PuedeSubirElDaño ()) {
				competidores [0].AumentarDañoDelAtaque ();
				if (--levelUpAcumulado == 0) {
					LevelUp ();
					levelUpAnimator.SetBool ("NivelSubido", false);
				}
				mejoraSonido.Stop ();
				mejoraSonido.Play ();
			}
		}
	}

	public void AumentarVelocidadBTN ()
	{
		if (levelUp) {
			if (competidores [0].AumentarVelocidadDelAtaque ()) {
				if (--levelUpAcumulado == 0) {
					LevelUp ();
					levelUpAnimator.SetBool ("NivelSubido", false);
				}
				mejoraSonido.Stop ();
				mejoraSonido.Play ();
			} else {
				TipVelocidadMax ();
			}
		}
	}

	#endregion
	public Planeta[] GetPlanetasPlaneta ()
	{
		return planetasPlaneta;
	}

	public int AtaquesTotales ()
	{
		return ataquesTotales;
	}

	#region gestion ataques en pool

	/// <summary>
	/// Takes from the front of the list and enables the object; returns null when the pool is
	/// empty.
	/// </summary>
	public GameObject SacarAtaquePool ()
	{
		if (poolAtaques.Count > 0) {
			GameObject ob = poolAtaques [0];
			poolAtaques.RemoveAt (0);
			ob.SetActive (true);
			return ob;
		} else {
			return null;
		}
	}

	/// <summary>
	/// A returned attack goes to the end of the list and is disabled until it is taken again.
	/// </summary>
	public void PonerAtaquePool (GameObject ataque)
	{
		poolAtaques.Add (ataque);
		ataque.SetActive (false);
	}
	#endregion

	public void Pausar (bool b)
	{
		// The info panel's parent is shown only when b is true and it was not already active, so a
		// second Pausar(true) hides it.
		infoUI.transform.parent.gameObject.SetActive (b && !infoUI.transform.parent.gameObject.activeInHierarchy);
		foreach (Competidor c in competidores) {
			c.SetPausa (b);
		}
		//MOBIL
		pausa = !pausa;
	}

	public void PausaEstrategica ()
	{
		// Acts only while the StrategyPause text is a raycast target; MostrarTip, MostrarTipAlways
		// and CerrarTip each flip that flag. With tips on, the first press shows the pause tip,
		// and CerrarTip then opens the pause.
		if (pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().raycastTarget) {
			if (!tipPause && guideTips) {
				MostrarTip (idioma [1 + idiomaSeleccionado]);
				tipPause = true;
				tipEstrategicPause = true;
			} else {
				Pausar (true);
			}
		}
	}

	/// <summary>
	/// Flips the raycast flag back and resumes the competitors. After the match it leaves through
	/// VolverAIdioma; otherwise it hides the tip and opens any strategic pause that was put off.
	/// </summary>
	public void CerrarTip ()
	{
		pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().raycastTarget = !pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().raycastTarget;
		Pausar (false);
		if (partidaTeriminada) {
			VolverAIdioma ();
		} else {
			//Esto siempre es una pausa
			tips.transform.parent.gameObject.SetActive (false);
			if (tipEstrategicPause) {
				tipEstrategicPause = false;
				Pausar (true);
			}
		}
	}

	/// <summary>
	/// With guide tips off, nothing changes here: no flag flip and no pause.
	/// </summary>
	public void MostrarTip (string _text)
	{
		if (guideTips) {
			pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().raycastTarget = !pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().raycastTarget;
			Pausar (false);
			tips.text = _text;
			tipsUI.SetActive (true);
		}
	}

	private void VolverAIdioma ()
	{
		// Clears the stored seed so the next match gets a new layout.
		PlayerPrefs.SetInt ("Random", 0);
		Debug.Log ("entro a volver a idioma");
		StartCoroutine (VerIntersticial (1));
	}

	public void ModificarBarraExperiencia (float f)
	{
		// Values above 1 are capped at 1; the value is only stored until IniciarUpdate applies it.
		barraEscala = new Vector3 (f > 1 ? 1 : f, 1, 1);
	}
		
	/// <summary>
	/// Opens or closes the upgrade panel. The damage button is tinted green while damage can still
	/// rise and grey otherwise; the first opening also shows the level-up tip.
	/// </summary>
	public void LevelUp ()
	{
		levelUp = !levelUp;
		levelUpAnimator.SetBool ("LevelUp", levelUp);
		Image img = levelUpBtn.transform.FindChild ("AumentarDaño").GetComponent<Image> ();
		if (competidores [0].PuedeSubirElDaño ()) {
			img.color = new Color (203 / 255f, 1, 105 / 255f, 1);
		} else {
			img.color = Color.gray;
		}

		if (!tipLevelUp) {
			tipLevelUp = true;
			MostrarTip (idioma [2 + idiomaSeleccionado]);
		}
	}

	public void NivelSubido (int nivel)
	{
		levelUpAnimator.SetBool ("NivelSubido", true);
		levelUpBtn.GetComponent<AudioSource> ().Play ();
		levelUpAcumulado++;
		ModificarBarraExperiencia (0);
		// Empties the bar and shows "LEVEL n", or idioma[25] followed by the number for other
		// languages.
		barraExperiencia.parent.FindChild ("Nivel").GetComponent<Text> ().text = ((PlayerPrefs.GetInt ("Idioma") == 0 ? "LEVEL " : idioma [25])) + nivel;
	}

	public void AumentarResistencia ()
	{
		if (levelUp) {
			// Unlike the other upgrades, this one has no failure check.
			competidores [0].ActualizarResistencia ();
			if (--levelUpAcumulado == 0) {
				LevelUp ();
				levelUpAnimator.SetBool ("NivelSubido", false);
			}
			mejoraSonido.Stop ();
			mejoraSonido.Play ();
		}
	}

	public void CamaraIA (Image s)
	{
		camaraIA = !camaraIA;
		// Toggles the setting and saves it inverted, with 0 meaning on.
		PlayerPrefs.SetInt ("CamaraIA", camaraIA ? 0 : 1);
		if (camaraIA)
			s.color = new Color (0.43137f, 0.6f, 0.27346f, 1);
		else
			s.color = Color.grey;
	}

	public void GuideTips (Image s)
	{
		guideTips = !guideTips;
		PlayerPrefs.SetInt ("Tips", guideTips ? 0 : 1);
		if (guideTips)
			s.color = new Color (0.43137f, 0.6f, 0.27346f, 1);
		else
			s.color = Color.grey;
	}

	public void RestartGame ()
	{
		// Saves the current seed so the reloaded scene rebuilds the same layout;
		// VerIntersticial(0) reloads once an interstitial has loaded.
		PlayerPrefs.SetInt ("Random", random);
		googleAds.bannerView.Hide ();
		StartCoroutine(VerIntersticial(0));
	}

	public void ExitGame ()
	{
		// Clears the seed, then goes to the Idioma scene after the interstitial.
		PlayerPrefs.SetInt ("Random", 0);
		StartCoroutine(VerIntersticial(1));
		googleAds.bannerView.Hide ();
	}

	private void PartidaFinalizada (bool ganador)
	{
		// Turns guide tips on so MostrarTip shows the result; timeScale 0 then freezes play. A win
		// uses tip indices 3 and 4, a loss 5 and 6.
		if (!guideTips) {
			guideTips = true;
		}
		Time.timeScale = 0;
		partidaTeriminada = true;
		if (ganador) {
			MostrarTip (idioma [3 + idiomaSeleccionado] + "\n" + idioma [4 + idiomaSeleccionado]);
		} else {
			MostrarTip (idioma [5 + idiomaSeleccionado] + "\n" + idioma [6 + idiomaSeleccionado]);
		}
	}

	public void Menu ()
	{
		menuAnimator.SetBool ("Menu", !menuAnimator.GetBool ("Menu"));
	}

#region Tutorial

	/// <summary>
	/// The tutorial tips use MostrarTip, so they follow the guide-tips setting; the three
	/// maximum-reached tips use MostrarTipAlways and ignore it.
	/// </summary>
	public void TipPrimeraSeleccion ()
	{
		MostrarTip (idioma [7 + idiomaSeleccionado]);
	}

	public void TipPrimerPlanetaConquistado ()
	{
		MostrarTip (idioma [8 + idiomaSeleccionado]);
	}

	public void TipEnfriamientoMax ()
	{
		MostrarTipAlways (idioma [9 + idiomaSeleccionado]);
	}

	public void TipVelocidadMax ()
	{
		MostrarTipAlways (idioma [10 + idiomaSeleccionado]);
	}

	public void TipDañoMax ()
	{
		MostrarTipAlways (idioma [11 + idiomaSeleccionado]);
	}

	/// <summary>
	/// Works like MostrarTip without the guideTips check.
	/// </summary>
	public void MostrarTipAlways (string _text)
	{
		pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().raycastTarget = !pausaEstrategica.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().raycastTarget;
		Pausar (false);
		tips.text = _text;
		tipsUI.SetActive (true);
	}
#endregion

	public float GetAumentoVelocidadAtaque ()
	{
		return aumentoVelocidadAtaque;
	}

	private void PasivaSeleccionada (Planeta _planeta, string _pasiva)
	{
		// Maps the tapped object's name to passive indices 0 to 5; any other name does nothing.
		switch (_pasiva) {
		case "EspecialAttackImprovment":
			_planeta.Pasiva (0);
			break;
		case "EspecialFreeze":
			_planeta.Pasiva (1);
			break;
		case "EspecialStopHealing":
			_planeta.Pasiva (2);
			break;
		case "EspecialHealing":
			_planeta.Pasiva (3);
			break;
		case "EspecialInmunity":
			_planeta.Pasiva (4);
			break;
		case "EspecialRevivir":
			_planeta.Pasiva (5);
			break;
		}
	}

	public Planeta GetPlanetaSeleccionado ()
	{
		return planetaSeleccionado;
	}

	/// <summary>
	/// Ticks every 0.1 s of scaled time and counts down only while unpaused. At zero it resets to
	/// 30 to 49 seconds and keeps picking points within ±matrizPlanetas until one is at least
	/// distanciaPlanetas/4 (0.625 at the default) from every planet.
	/// </summary>
	IEnumerator AgujeroNegro ()
	{
		GameObject aN = new GameObject ();
		while (true) {
			if (agujeroNegroCoolDown > 0) {
				if (!pausa) {
					agujeroNegroCoolDown -= 0.1f;
				}
			} else {
				agujeroNegroCoolDown = Random.Range (30, 50);
				bool sirve = false;
				Vector2 p = Vector2.zero;
				while (!sirve) {
					sirve = true;
					p = new Vector2 (Random.Range (-matrizPlanetas.x, matrizPlanetas.x), Random.Range (-matrizPlanetas.y, matrizPlanetas.y));
					foreach (Planeta pl in planetasPlaneta) {
						if (Vector2.Distance (pl.transform.position, p) < distanciaPlanetas / 4) {
							sirve = false;
						}
					}
				}
				aN = Instantiate (agujeroNegro, p, Quaternion.identity) as GameObject;
				// Each black hole is scaled to between 0.5 and 0.9 of the prefab size.
				aN.transform.localScale *= Random.Range (0.5f, 0.9f);

			}
			yield return new WaitForSeconds (0.1f);
		}
	}

	public void Info ()
	{
		infoUI.SetActive (!infoUI.activeInHierarchy);
	}

	public bool IsPaused ()
	{
		return pausa;
	}

	public void FreePlanet (GameObject boton)
	{
		// Hides the button so the free planet can be claimed once, then asks for an interstitial;
		// -1 takes the default case, which gives the planet.
		boton.SetActive (false);
		googleAds.RequestInterstitial ();
		StartCoroutine (VerIntersticial (-1));

	}

	IEnumerator VerIntersticial (int i)
	{
		// Shows a waiting overlay. Only the default case hides it again, because the other cases
		// load a new scene.
		GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("EsperandoIntersticial").gameObject.SetActive (true);
		// This checks once per frame, with no time limit; a frame passes even while a finished
		// match holds timeScale at 0.
		while (!googleAds.interstitial.IsLoaded ()) {
			yield return null;	
		}
		googleAds.ShowInterstitial ();
		yield return new WaitForSeconds (1);
		// 0 reloads the current scene, 1 loads Idioma, and any other value gives a planet and
		// stays in the match.
		switch (i) {
		case 0:
			{
				Application.LoadLevel (Application.loadedLevelName);
			}
			break;
		case 1:
			{
				Application.LoadLevel ("Idioma");
			}
			break;
		default:
			{
				RegalarPlaneta ();
				GameObject.FindGameObjectWithTag ("Canvas").transform.FindChild ("EsperandoIntersticial").gameObject.SetActive (false);
			}
			break;
		}
	}

	/// <summary>
	/// Gives the player the first unowned planet in creation order; UnityEngine.Object's bool
	/// conversion treats a missing owner as false. If every planet is owned, nothing is given.
	/// </summary>
	private void RegalarPlaneta ()
	{
		foreach (GameObject g in planetas) {
			if (!g.GetComponent<Planeta> ().GetCompetidor ()) {
				g.GetComponent<Planeta> ().Conquistado (competidores [0], true);
				break;
			}
		}
	}

	private void Banner ()
	{
		// The banner is requested and shown once per scene load; RestartGame and ExitGame hide it.
		googleAds.RequestBanner ();
		googleAds.bannerView.Show ();
	}
	#endregion
}
