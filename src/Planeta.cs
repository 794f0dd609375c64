/*
 * Runs one planet in a real-time conquest game. A coroutine loop ticks every fpsPlaneta seconds to
 * turn the rings, fire cooldown-limited attacks at a chosen target planet, refresh the health text
 * and drive a random passive ability. Ownership is held in competidor. RecibirAtaque lowers vida,
 * and once it is exhausted Conquistado hands the planet to the attacker, resets its health and
 * rolls a new passive. IniciarAtaque and Atacar keep each target's attacker count through
 * SumarPlanetaAtacante and RestarPlanetaAtacante. Attacks and passives stay idle until
 * PartidaIniciada is called, and SetPausa freezes the loop while shifting cooldown deadlines.
 */
using UnityEngine;
using System.Collections;

public class Planeta : MonoBehaviour {
    /// <summary>
    /// Current health. RecibirAtaque lowers it, AumentarVida raises it with a cap of 1000, and
    /// vidaGUI shows it truncated to an integer.
    /// </summary>
    public float vida = 35;
    /// <summary>
    /// Health restored on each conquest. Awake sets it to 50, and it grows along with vida whenever
    /// the regeneration passive heals.
    /// </summary>
    private float vidaAux;
    private TextMesh vidaGUI;
    private Competidor competidor;
    private SpriteRenderer spriteRenderer;
    private Transform[] aros;
    private GameController gameController;
    /// <summary>
    /// Number of planets currently targeting this one; ring aros[1] is shown while it is above
    /// zero.
    /// </summary>
    private int planetasAtacantes;
    private SpriteRenderer aros2;
    private GameObject[] prefabAtaques;
    private float velocidadDeAtaque = 50;
    /// <summary>
    /// Seconds between attacks. The update loop triples it while the planet is frozen, and
    /// Conquistado replaces it with the new owner's value when the planet is taken from another
    /// competitor.
    /// </summary>
    private float enfriamientoDelAtaque = 2;
    /// <summary>
    /// Value of tiempo at which the next attack may fire.
    /// </summary>
    private float enfriamientoAux;
    private Planeta destinoDelAtaque;
    private LineRenderer lineRenderer;
    private int lastAttackId = 0;
    private bool cambiarColor = false;
    private bool pausa = false;
    /// <summary>
    /// Planet-local clock, advanced by fpsPlaneta on every loop tick, paused ticks included.
    /// </summary>
    private float tiempo;
    /// <summary>
    /// Remaining seconds of the freeze, heal-block and damage-over-time effects. Their coroutines
    /// count these down once per unpaused second.
    /// </summary>
    private float tiempoFrizado;
    private float tiempoNoCurar;
    private float tiempoDaño;

    public int rangoAtaque = 10;
    /// <summary>
    /// Active passive: -1 none; 0 damage over time, 1 freeze and 2 heal block, all three timed
    /// attacks on the target; 3 regeneration; 4 periodic immunity ring; 5 a single revive.
    /// </summary>
    private int pasiva = -1;
    private float tiempoPasivaTranscurrido;
    private Planeta destinoPasiva;
    public Vector2 pasivaCoolDown = new Vector2(30, 60);
    /// <summary>
    /// Countdown to the next timed passive. Each tick subtracts fpsPlaneta, so it runs roughly in
    /// seconds, and the large start value keeps passives dormant until Pasiva draws a value from
    /// pasivaCoolDown.
    /// </summary>
    private float pasivaTimeCoolDown = 60 * 60;
    private Animator animator;
    private LineRenderer pasivaAtaque;
    public Color auxC2;

    //Intervalo en segundos entre cada actualización del planeta.
    public float fpsPlaneta = 0.04f;

    //Al comenzar el juego obtenemos 4 nuevos objetos con los que trabajaremos en lo que será 3 niveles en profundidad partiendo del Planeta. cada uno tienen una función determinada en relación a la interación.
    private void Awake()
    {
        //1- Contemplamos que muchos planetas necesitaran recibir y entregar información de acción/función por eso el gameController es la principal fuente de consulta.
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        //2- Obtenemos una referencia a todos sus hijos principales.
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Child order is fixed. Children 0, 1, 3, 5, 6 and 7 become aros[0..5], child 2 holds the
        // health text, and child 4 holds the passive animator and beam, so reordering the prefab's
        // children breaks these lookups. The selection ring, the under-attack ring and the
        // regeneration sprite start hidden.
        aros = new Transform[6];
        aros[0] = transform.GetChild(0);
        aros[0].gameObject.SetActive(false);
        aros[1] = transform.GetChild(1);
        aros[1].gameObject.SetActive(false);
        aros[2] = transform.GetChild(3);
        aros[3] = transform.GetChild(5);
        aros[3].GetComponent<SpriteRenderer>().enabled = false;
        aros[4] = transform.GetChild(6);
        aros[5] = transform.GetChild(7);
        aros2 = aros[2].GetComponent<SpriteRenderer>();
        vidaGUI = transform.GetChild(2).GetComponent<TextMesh>();
        vidaGUI.text = ((int)vida).ToString();
		vidaGUI.GetComponent<Renderer> ().sortingLayerName = "TextMesh";
        //3- Cargar en la variable los Ataques disponibles.
        prefabAtaques = gameController.GetPrefabAtaques();
        //4- Asignamos una vida auxilar para resetear cuando el planeta sea conquistado.
        vidaAux = 50;
        // The attack line starts collapsed onto the planet and hidden; IniciarAtaque later moves
        // its end to the target.
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, transform.position);
        lineRenderer.enabled = false;
        animator = transform.GetChild(4).GetComponent<Animator>();
        pasivaAtaque = transform.GetChild(4).GetComponent<LineRenderer>();
        pasivaAtaque.SetPosition(0, transform.position);

        //5- Una vez que termino de cargar todas las prioridades del juego, empezamos a actualizar el comportamiento del planeta.
        StartCoroutine(IniciarUpdate());
    }

    //Actualizar comportamiento planeta
    IEnumerator IniciarUpdate()
    {
        // Each pass is one tick. With the default 0.04 s the loop runs about 25 times per second,
        // and the rings turn 1 degree per tick.
        while(true)
        {
            if (!pausa)
            {
                if(aros[0].gameObject.activeInHierarchy)
                    aros[0].Rotate(0, 0, fpsPlaneta * 25);

                if(aros[1].gameObject.activeInHierarchy)
                    aros[1].Rotate(0, 0, fpsPlaneta * -25);
				
				//¿Cuando recibe la orden de atacar disparamos el ataque hacia el planeta?
				//filtraremos por un enfriamiento y esperemos que se cumplan esas condiciones.
                if (destinoDelAtaque != null && enfriamientoAux < tiempo && partidaIniciada)
                {
                    // With the default 2 s cooldown the next attack is due 2 s of planet time
                    // later, or 6 s while tiempoFrizado is above zero.
                    enfriamientoAux = tiempo + (enfriamientoDelAtaque * (tiempoFrizado > 0 ? 3f : 1f));
                    Atacar();
                }
                // A planet owned by an AI competitor (id above 0) picks its own target once the
                // cooldown has expired. When the block above has just fired, it has already pushed
                // enfriamientoAux past tiempo, so this block does not run in the same tick.
                if (competidor != null && competidor.GetIdCompetidor () > 0 && enfriamientoAux < tiempo && partidaIniciada)
                {
                    if (destinoDelAtaque != null)
                        Atacar();
                    else
                        BuscarPlanetaAAtacar();
                }

                // Color changes requested by Conquistado are applied here on the next tick, using
                // the new owner's color for both the icon and the attack line.
                if (cambiarColor)
                {
                    cambiarColor = false;
                    SetColor(competidor.GetColorCompetidor());
                    lineRenderer.SetColors(competidor.GetColorCompetidor(), competidor.GetColorCompetidor());
                }

                vidaGUI.text = ((int)vida).ToString();

                // Passives run only for an owned planet after the match starts. Values up to 2
                // share the timed attack path, 3 heals each tick unless the planet is under a heal
                // block, and 4 shows the immunity ring on its own cooldown.
                if(competidor != null && competidor.id > -1 && partidaIniciada)
                {
                    if(pasiva <= 2)
                    {
                        if(pasivaTimeCoolDown <= 0)
                        {
                            // A new random wait between pasivaCoolDown.x and .y (30 to 60 by
                            // default) is drawn before the attack coroutine starts.
                            pasivaTimeCoolDown = Random.Range(pasivaCoolDown.x, pasivaCoolDown.y);
                            StartCoroutine(AtaquePasiva(this));
                        }
                        else
                        {
                            pasivaTimeCoolDown -= fpsPlaneta;
                        }
                    }
                    else if(pasiva == 3)
                    {
                        if(tiempoNoCurar <= 0)
                        {
                            // The regeneration ring pulses between scale 0.75 and 0.9375. Healing
                            // fpsPlaneta/3 per tick gives a third of a point per second, whatever
                            // fpsPlaneta is.
                            aros[3].localScale = new Vector2(0.75f, 0.75f) * (1 + Mathf.PingPong (Time.time, 0.25f));
                            AumentarVida(fpsPlaneta/3);
                        }
                    }
                    else if(pasiva == 4)
                    {
                        if (pasivaTimeCoolDown <= 0)
                        {
                            pasivaTimeCoolDown = Random.Range(pasivaCoolDown.x, pasivaCoolDown.y);
                            StartCoroutine(PasivaInmunity());
                        }
                        else
                        {
                            pasivaTimeCoolDown -= fpsPlaneta;
                        }
                    }
                }
                    
            }
            else
            {
                // While paused, the deadline moves forward exactly as fast as tiempo does, so the
                // remaining cooldown is kept for when play resumes.
                enfriamientoAux += fpsPlaneta;
            }

            tiempo += fpsPlaneta;
            yield return new WaitForSeconds(fpsPlaneta);
        }
    }

    //Acondicionar el comportamiento del segundo arco al disparo.
    IEnumerator CalcularAros2()
    {
        // Each 0.025 s step grows the ring and drops its alpha by fpsPlaneta/2. At 0.04 that is
        // 0.02 per step, so the ring fades out in about 50 steps while growing from 0.6 to about
        // 1.6.
        while (aros2.color.a > 0)
        {
            aros[2].localScale = new Vector3(aros[2].localScale.x + (fpsPlaneta/2), aros[2].localScale.y + (fpsPlaneta/2), 1);
            aros2.color = new Color(aros2.color.r, aros2.color.g, aros2.color.b, aros2.color.a - (fpsPlaneta/2));
            yield return new WaitForSeconds(0.025f);
        }

        yield return null;
    }

    #region Funciones de FX
    /// <summary>
    /// Tints the planet icon and the selection ring; the attack line color is set separately in the
    /// update loop.
    /// </summary>
    public void SetColor(Color c)
    {
        //Cambiar color icono principal
        spriteRenderer.color = c;

        //Cambiar color arco principal
        aros[0].GetComponent<SpriteRenderer>().color = c;
    }
    #endregion

    #region Gets y Sets

    public Competidor GetCompetidor()
    {
        return competidor;
    }

    /// <summary>
    /// Selecting shows the selection ring only for planets owned by competitor id 0 and registers
    /// the planet with its owner, so competidor must be set whenever seleccionado is true.
    /// </summary>
    public void HaSidoSeleccionado(bool seleccionado)
    {
		
        if (seleccionado)
        {
			//Obtenemos el arco correspondiente para invocarlo o deshabilitarlo en caso de no tener un competidor en su propiedad.
            aros[0].gameObject.SetActive(seleccionado && competidor.GetIdCompetidor() == 0);
            competidor.SetPlanetaSeleccionado(this);
        }
        else
        {
			//Obtenemos el arco correspondiente para deshabilitarlo.
			aros[0].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Switching to a different target moves the attacker count from the old target to the new one,
    /// while repeating the same target leaves the counts untouched. The line end is moved to the
    /// target on every call, and competidor must be non-null for the tip check.
    /// </summary>
    public void IniciarAtaque(Planeta p)
    {
        if (destinoDelAtaque != null) 
        {
            if(p.GetInstanceID() != destinoDelAtaque.GetInstanceID())
            {
                destinoDelAtaque.RestarPlanetaAtacante();
                destinoDelAtaque = p;
                destinoDelAtaque.SumarPlanetaAtacante();
            }
        }
        else 
        {
            destinoDelAtaque = p;
            destinoDelAtaque.SumarPlanetaAtacante();
        }

        lineRenderer.SetPosition(1, destinoDelAtaque.transform.position);

        //Mostrar tip de iniciación.
        if(!competidor.GetTipPrimeraSeleccion())
            competidor.TipPrimeraSeleccion();
    }

    /// <summary> Disparamos el ataque especial del planeta en una dirección conocida.
    /// </summary>
    private void Atacar()
    {
        //Revisar que el planeta que voy a atacar no lo controle mi competidor sea ia o jugador.
        if (destinoDelAtaque.GetCompetidor() == null || destinoDelAtaque.GetCompetidor().GetIdCompetidor() != competidor.GetIdCompetidor())
        {
 
            // Out-of-range targets are kept but not fired at; the range is rangoAtaque plus twice
            // the game's planet spacing. The projectile prefab is chosen by the owner's damage, so
            // damage 1 uses prefabAtaques[0] and the damage's whole part must lie between 1 and
            // the array length.
            if(Vector2.Distance (destinoDelAtaque.transform.position, transform.position) < rangoAtaque + (2 * gameController.distanciaPlanetas))
            {
				//Buscamos en que dirección se encuentra el próximo planeta.
				Vector3 vectorDirección = destinoDelAtaque.transform.position - transform.position;
				//Calculamos en rotación basandonos en base a nuestra dirección.
				float angulo = Mathf.Atan2(vectorDirección.y, vectorDirección.x) * Mathf.Rad2Deg;
				
				//En este caso son 90 grados debido a que la forma de nuestro planeta y asi es como lo queremos en este caso, nuestra posición de inicio sera hacia abajo.
				Quaternion rotacion = Quaternion.Euler(Quaternion.AngleAxis(angulo, Vector3.forward).eulerAngles - new Vector3(0, 0, 90));
				
				//Generamos un prefab el cual se creara donde se encuentra el origen y destino de su ataque.
				//El ataque usado depende del daño del competidor.
                GameObject ataque = Instantiate(prefabAtaques[((int)competidor.GetDañoDelAtaque())-1], transform.position, rotacion) as GameObject;
                // The new projectile is given its owner and this planet's instance id, and the
                // owner keeps its transform.
                ataque.GetComponent<Ataque>().Configurar(competidor, gameObject.GetInstanceID(), transform.position, rotacion, gameController);
                competidor.AgregarAtaque(ataque.transform);

            }
        }
        else
        {
            // A target that now belongs to the same competitor is released and its attacker count
            // decremented.
            destinoDelAtaque.RestarPlanetaAtacante();
            destinoDelAtaque = null;
        }
    }

    public void RecibirAtaque(Competidor comp, bool critico)
    {
        // A neutral planet takes full damage; an owned one scales the damage by its owner's
        // resistance.
        float resitencia = competidor == null ? 1 : competidor.GetResistencia();

        // A critical hit doubles the damage. Once vida falls below 1, a planet with passive 5 that
        // has not yet revived comes back instead. Otherwise the damage is subtracted again without
        // the critical factor, and the planet is conquered only if vida ends below 0. For example,
        // vida 2, damage 2 and resistance 1 give 2 - 2 = 0, then 0 - 2 = -2, so the planet is
        // conquered.
        if ((vida -= (resitencia * comp.GetDañoDelAtaque()) * (critico ? 2 : 1)) < 1)
        {
            if (pasiva == 5 && !revivido)
            {
                // Revived health is a tenth of vidaAux but at least 15: vidaAux 50 gives 15 and
                // vidaAux 400 gives 40. Nothing here clears revivido, so a planet revives only
                // once.
                vida = Mathf.Max(15, vidaAux / 10);
                revivido = true;
                StartCoroutine(RevivirEfecto());
            }
            else if((vida -= (resitencia * comp.GetDañoDelAtaque())) < 0)
            {
				Conquistado(comp, false);
            }
        }
    }

    /// <summary>
    /// When b is true the capture grants no experience. The running passive is stopped first, so
    /// its effects on other planets are cleared before ownership changes.
    /// </summary>
    public void Conquistado(Competidor c, bool b)
    {
        DetenerPasiva(this);

        // A neutral planet gives its captor 10 experience. Taking one from another competitor
        // gives 25, removes it from the old owner's list and adopts the new owner's attack
        // cooldown.
        if (competidor == null)
        {
            competidor = c;

            if(!b)
                competidor.SumarExperiencia(10);

            competidor.AgregarPlaneta(this);
        }
        else
        {
            competidor.EliminarPlaneta(this);

            competidor = c;

            if (!b)
                competidor.SumarExperiencia(25);

            competidor.AgregarPlaneta(this);

            enfriamientoDelAtaque = competidor.enfriamientoDelAtaque;
        }
        cambiarColor = true;
        // Health resets to vidaAux, not to the inspector's starting vida.
        vida = vidaAux;

        // Competitor id 0 gets the animator's special state instead of a passive. Any other owner
        // rolls a passive from 0 to 5, since the integer Random.Range excludes 6.
        if (competidor.id == 0)
        {
            animator.SetBool("Especial", true);
        }
        else
        {
            Pasiva(Random.Range(0, 6));
        }
    }

    public void SetVelocidadDelAtaque(float v)
    {
        velocidadDeAtaque = v;
    }

    public void SetEnfriamientoDelAtaque(float v)
    {
        enfriamientoDelAtaque = v;
    }

    /// <summary> Buscamos un planeta vulnerable.
    /// </summary>
    private void BuscarPlanetaAAtacar()
    {
        // The far sentinel point makes the first eligible planet the nearest so far; after that,
        // only strictly closer planets replace it.
        Vector2 masCercano = new Vector2(50000000, 50000000);

        Planeta cercano = null;

        Planeta[] p = gameController.GetPlanetasPlaneta();

        foreach (Planeta item in p)
        {
            if (item.GetCompetidor() == null || item.GetCompetidor().GetIdCompetidor() != competidor.GetIdCompetidor())
            {
                if (Vector2.Distance(transform.position, masCercano) > Vector2.Distance(transform.position, item.transform.position))
                {
                    cercano = item;
                    masCercano = cercano.transform.position;
                }
            }
        }

        // The nearest planet not owned by this competitor, neutral ones included, becomes the
        // target.
        IniciarAtaque(cercano);
    }

    /// <summary>
    /// Each call flips the pause state whatever b is. b only decides whether the attack line's
    /// visibility follows the new state, with the line shown while paused.
    /// </summary>
    public void SetPausa(bool b)
    {
        pausa = !pausa;

        if (b)
            lineRenderer.enabled = pausa;
    }

    /// <summary>
    /// Both current and reset health grow by the same amount, each capped at 1000.
    /// </summary>
    private void AumentarVida(float _vida)
    {
        vida += _vida;
        vidaAux += _vida;
        if (vida > 1000)
            vida = 1000;
        if (vidaAux > 1000)
            vidaAux = 1000;
    }

    public void SumarPlanetaAtacante()
    {
        // Ring aros[1] marks a planet under attack. On decrease the count is clamped at zero, so
        // extra releases cannot push it negative.
        if(++planetasAtacantes >= 1)
        {
            aros[1].gameObject.SetActive(true);
        }
    }

    public void RestarPlanetaAtacante()
    {
        if (--planetasAtacantes <= 0)
        {
            aros[1].gameObject.SetActive(false);
            planetasAtacantes = 0;
        }
    }

    public void SetLasAttackID(int _id)
    {
        lastAttackId = _id;
    }

    public int GetLasAttackID()
    {
        return lastAttackId;
    }

    #endregion

    #region FXPlanetas

    /// <summary>
    /// Restarts the expanding ring at scale 0.6 and full opacity, then lets CalcularAros2 grow and
    /// fade it.
    /// </summary>
    public void Aros2Efecto()
    {
        aros[2].localScale = new Vector2(0.6f, 0.6f);
        aros2.color = new Color(aros2.color.r, aros2.color.g, aros2.color.b, 1);
        StartCoroutine(CalcularAros2());
    }
    #endregion

    #region Partidas Avanzadas

    #region Pasivas
    /// <summary>
    /// Sets the passive, clears the special animator state and draws the first cooldown; for
    /// regeneration it also turns on the healing ring sprite.
    /// </summary>
    public void Pasiva(int _pasiva)
    {
        pasiva = _pasiva;
        animator.SetBool("Especial", false);
        pasivaTimeCoolDown = Random.Range(pasivaCoolDown.x, pasivaCoolDown.y);

        if(pasiva == 3)
        {
            aros[3].GetComponent<SpriteRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Applies a timed passive to destinoPasiva. Passive 1 freezes it and 2 blocks its healing for
    /// 7.5 s, while 0 starts PasivaDaño, which hits it once per unpaused second. That is eight hits
    /// for 7.5, the value before each decrement being 7.5, 6.5 and so on down to 0.5.
    /// </summary>
    public void SetAtaquePasiva(int _pasiva)
    {
        if(pasiva > -1)
        {
            if(_pasiva == 1)
                destinoPasiva.SetTiempoFrizado(7.5f);
            else if(_pasiva == 2)
                destinoPasiva.SetTiempoNoCurar(7.5f);
            else if(_pasiva == 0)
            {
                tiempoDaño = 7.5f;
                StartCoroutine(PasivaDaño());
            }
        }
    }

    /// <summary>
    /// Runs only while there is a current attack target, which becomes destinoPasiva. The beam is
    /// cyan for freeze, red for heal block and yellow otherwise, and it fades in before the effect
    /// window starts.
    /// </summary>
    IEnumerator AtaquePasiva(Planeta _origen)
    {
        if(destinoDelAtaque != null)
        {
            destinoPasiva = destinoDelAtaque;
            pasivaAtaque.SetPosition(1, destinoDelAtaque.transform.position);

            Color c = (pasiva == 1) ? Color.cyan : ((pasiva == 2) ? Color.red : Color.yellow);
            Color auxC = new Color(c.r, c.g, c.b, 0);
            pasivaAtaque.SetColors(auxC, auxC);

            SetAtaquePasiva(pasiva);

            pasivaAtaque.enabled = true;

            auxC2 = auxC;
            float tAux = 0;

            StartCoroutine(TiledPasiveFx());

            float a = 0;
            while(a < 1)
            {
                auxC2 = new Color(auxC2.r, auxC2.g, auxC2.b, a += Time.deltaTime);
                pasivaAtaque.SetColors(auxC2, auxC2);
                tAux = Time.fixedDeltaTime;

                yield return new WaitForSeconds(Time.deltaTime);
            }
            // The window is 7.5 s minus twice the fixed timestep. The wait below ends when
            // TiempoPasivaTranscurrido or DetenerPasiva sets it to 0.
            tiempoPasivaTranscurrido = 7.5f - (tAux * 2.0f);
            StartCoroutine(TiempoPasivaTranscurrido());

            while(tiempoPasivaTranscurrido > 0)
            {
                yield return null;
            }

            // Effects are cleared first; only then does the beam fade out and get hidden.
            DetenerPasiva(this);

            while(0 < a)
            {
                auxC2 = new Color(auxC2.r, auxC2.g, auxC2.b, a -= Time.deltaTime);
                pasivaAtaque.SetColors(auxC2, auxC2);

                yield return new WaitForSeconds(Time.deltaTime);
            }
            pasivaAtaque.enabled = false;
        }
    }

    IEnumerator TiledPasiveFx()
    {
        // The beam texture repeats once per 5 world units, so a target 20 units away gives a
        // tiling of 4. The offset is then scrolled while the planet is not paused.
        pasivaAtaque.material.mainTextureScale = new Vector2(1 * (Vector2.Distance(transform.position, destinoDelAtaque.transform.position) / 5), 1);
        pasivaAtaque.material.mainTextureOffset = Vector2.zero;

        yield return new WaitForSeconds(0.1f);
        
        while(auxC2.a != 0)
        {
            if(!pausa)
                pasivaAtaque.material.mainTextureOffset = new Vector2(pasivaAtaque.material.mainTextureOffset.x - 0.005f , 0);

            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// Only passives 0 to 3 need cleanup: the damage, freeze and heal-block timers are zeroed, or
    /// the regeneration ring is hidden. Every call also ends the current passive window.
    /// </summary>
    void DetenerPasiva(Planeta _planeta)
    {
        switch(_planeta.pasiva)
        {
            case 0:
                tiempoDaño = 0;
                break;
            case 1:
                if(destinoPasiva != null)
                    destinoPasiva.SetTiempoFrizado(0f);
                break;
            case 2:
                if(destinoPasiva != null)
                    destinoPasiva.SetTiempoNoCurar(0f);
                break;
            case 3:
                aros[3].GetComponent<SpriteRenderer>().enabled = false;
                break;
        }

        tiempoPasivaTranscurrido = 0;
    }

    IEnumerator PasivaDaño()
    {
        while(tiempoDaño > 0)
        {
            if(!pausa)
            {
                tiempoDaño--;
                destinoPasiva.RecibirAtaque(competidor, false);
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    /// <summary>
    /// Each effect counts down in whole seconds that pass only while this planet is not paused, so
    /// a value of 7.5 lasts eight such ticks.
    /// </summary>
    IEnumerator PasivaFrizado()
    {
        while(tiempoFrizado > 0)
        {
            if(!pausa)
            {
                tiempoFrizado--;
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    IEnumerator PasivaNoCurar()
    {
        while(tiempoNoCurar > 0)
        {
            if(!pausa)
                tiempoNoCurar--;
            yield return new WaitForSeconds(1.0f);
        }
    }

    #region Gets&Sets

    public float GetTiempoNoCurar()
    {
        return tiempoNoCurar;
    }

    /// <summary>
    /// A nonzero value starts the freeze countdown. Setting 0 ends the freeze, and a running
    /// countdown stops at its next check.
    /// </summary>
    public void SetTiempoFrizado(float _tiempo)
    {
        tiempoFrizado = _tiempo;
        if(tiempoFrizado != 0)
            StartCoroutine(PasivaFrizado());
    }

    public void SetTiempoNoCurar(float _tiempo)
    {
        bool v = tiempoNoCurar > 0;
        tiempoNoCurar = _tiempo;
        if(v) StartCoroutine(PasivaNoCurar());
    }

    /// <summary>
    /// Ticks in 0.05 s steps while not paused. The window also ends early once destinoPasiva comes
    /// under this planet's owner, and it always finishes at 0 so that AtaquePasiva's wait is
    /// released.
    /// </summary>
    IEnumerator TiempoPasivaTranscurrido()
    {
        while(tiempoPasivaTranscurrido > 0 && (destinoPasiva.competidor == null || destinoPasiva.competidor.GetIdCompetidor() != competidor.GetIdCompetidor()))
        {
            if(!pausa)
                tiempoPasivaTranscurrido -= 0.05f;
            yield return new WaitForSeconds(0.05f);
        }

        tiempoPasivaTranscurrido = 0;
    }
    #endregion

    #endregion

    #region Especiales

    /// <summary>
    /// Shows ring aros[4] for 5 seconds.
    /// </summary>
    IEnumerator PasivaInmunity()
    {
        aros[4].gameObject.SetActive(true);

        yield return new WaitForSeconds(5f);

        aros[4].gameObject.SetActive(false);
    }

    /// <summary>
    /// Plays the first 20 revivirSprites, one per fpsPlaneta, so the array needs at least 20
    /// entries; afterwards it clears the sprite.
    /// </summary>
    IEnumerator RevivirEfecto()
    {
        int i = 0;
        while(i != 20)
        {
            aros[5].GetComponent<SpriteRenderer>().sprite = revivirSprites[i++];
            yield return new WaitForSeconds(fpsPlaneta);
        }

        aros[5].GetComponent<SpriteRenderer>().sprite = null;
    }
    #endregion

    public Sprite[] revivirSprites;
    private bool revivido = false;
    #endregion

	private bool partidaIniciada = false;

    /// <summary>
    /// Called when the match starts; until then the planet runs no attacks and no passives.
    /// </summary>
    public void PartidaIniciada()
    {
		partidaIniciada = true;
    }
}
