/*
 * Holds one competitor's attack stats, owned planets and in-flight attacks; id 0 is the human
 * player and any other id is an AI. A coroutine started in Awake moves every registered attack
 * every fpsAtaques seconds and checks for a level-up. The player's level-ups go to GameController,
 * while the AI picks a random upgrade. Stat changes are pushed to every owned planet, and planets
 * added later take the current values. An object tagged GameController must exist before Awake
 * runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

public class Competidor : MonoBehaviour {
    public  float velocidadDelAtaque = 2f,enfriamientoDelAtaque = 2f,dañoDelAtaque = 1f;
    private float resistencia = 1f,enfriamientoAux;
    public int id = -1;
    public Color color;
    public Planeta planetaSeleccionado, planetaDestinoSeleccionado;
    List<Transform> ataques;
    GameController gameController;
    List<Planeta> planetas;
    Thread ataquesMover;
    Vector3 t;
    public float fpsAtaques = 0.2f;

    private int experiencia;
    private float experienciaAAlcanzar = 20;
    private bool pausa;
    bool tipPrimeraConquista, tipPrimeraSeleccion;
    private float auxAumentarVida;
    int nivel;

    private void Awake() {
        planetas = new List<Planeta>();
        ataques = new List<Transform>();
        enfriamientoAux = enfriamientoDelAtaque;
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        StartCoroutine(Mover());
    }

    IEnumerator Mover() {
        while (true) {
            if (!pausa) {
                for (int i = 0; i < ataques.Count; i++) {
                    // Each attack moves along its local up by fpsAtaques times velocidadDelAtaque
                    // per tick: 0.2 × 2 = 0.4 units every 0.2 s, or about 2 units per second.
                    t = Vector2.up * fpsAtaques * velocidadDelAtaque;
                    ataques[i].transform.Translate(t);
                }
                // The check is strictly greater, and surplus experience is dropped. With a
                // threshold of 20, experience 21 gives level 1, experience 0 and a new threshold
                // of 40.
                if (experiencia > experienciaAAlcanzar) {
                    nivel++;
                    experiencia = 0;
                    experienciaAAlcanzar += 20;
                    if (id == 0) {
                        gameController.NivelSubido(nivel);
                    } else {
                        int random = Random.Range(0, 4);
                        // random2 (0 to 2) chooses between cooldown, speed and resistance when
                        // damage can't rise.
                        int random2 = Random.Range(0, 3);
                        SubirNivelIA(random, random2);
                    }
                }
            }
            // The wait also runs while paused, so attacks simply stay still until unpaused.
            yield return new WaitForSeconds(fpsAtaques);
        }
    }

    public Color GetColorCompetidor() {
        return color;
    }
    public void SetColorCompetidor(Color c) {
        color = c;
    }
    public int GetIdCompetidor() {
        return id;
    }
    public void SetIdCompetidor(int i) {
        id = i;
    }
    public float GetVelocidadDelAtaque() {
        return velocidadDelAtaque;
    }
    public void SetPlanetaSeleccionado(Planeta p) {
        planetaSeleccionado = p;
    }
    public Planeta GetPlanetaSeleccionado() {
        return planetaSeleccionado;
    }
    public void AgregarAtaque(Transform a) {
        ataques.Add(a);
    }
    public void EliminarAtaque(Transform a) {
        Destroy(a.gameObject);
        ataques.Remove(a);
    }
    public float GetDañoDelAtaque() {
        return dañoDelAtaque;
    }
    public float GetEnfriamientoDelAtaque() {
        return enfriamientoDelAtaque;
    }

    public void AgregarPlaneta(Planeta p) {
        planetas.Add(p);
        // Fires once, only for the player, when the owned list first reaches two planets.
        if(!tipPrimeraConquista && planetas.Count == 2 && id == 0) {
            tipPrimeraConquista = true;
            gameController.TipPrimerPlanetaConquistado();
        }
        // A new planet adopts the current cooldown and speed, so every owned planet shares them.
        p.SetEnfriamientoDelAtaque(enfriamientoDelAtaque);
        p.SetVelocidadDelAtaque(velocidadDelAtaque);
    }

    public void EliminarPlaneta(Planeta p) {
        planetas.Remove(p);
        // If the planet lost is the player's current selection in GameController, it is
        // deselected.
        if(id == 0 && gameController.GetPlanetaSeleccionado() == p) {
            gameController.Deseleccion(p);
        }
    }

    public bool ReducirEnfriamientoDelAtaque() {
        // Each call lowers the cooldown by 0.15 while it is above 0.3, for example 2 to 1.85. The
        // last step can land between 0.15 and 0.3.
        if (enfriamientoDelAtaque > 0.3f) {
            enfriamientoDelAtaque -= 0.15f;
            foreach (Planeta p in planetas) {
                p.SetEnfriamientoDelAtaque(enfriamientoDelAtaque);
            }
            return true;
        }
        // At its floor, the AI instead raises speed or resistance. This method and
        // AumentarVelocidadDelAtaque hand off to each other at their caps until one applies a
        // change or resistance is lowered. The AI still gets true either way.
        if (id != 0) { // Si es la ia
            int random = Random.Range(0, 2);
            switch (random) {
                case 0:
                    AumentarVelocidadDelAtaque();
                    return true;
                case 1:
                    ActualizarResistencia();
                    return true;
                default:
                    break;
            }
        }
        return false;
    }

    public void AumentarDañoDelAtaque() {
        // Damage is capped at the number of attack prefabs; only the player is told when the cap
        // is hit.
        if (dañoDelAtaque < gameController.prefabAtaques.Length) {
            dañoDelAtaque++;
        }
        else if (id == 0) {
            gameController.TipDañoMax();
        }
    }

    public bool AumentarVelocidadDelAtaque() {
        // One increment can push speed past 7, because the cap is checked before adding.
        if (velocidadDelAtaque < 7f) {
            velocidadDelAtaque += gameController.GetAumentoVelocidadAtaque();
            foreach (Planeta p in planetas) {
                p.SetVelocidadDelAtaque(velocidadDelAtaque);
            }
            return true;
        }
        if (id != 0) { // Si es la ia
            int random = Random.Range(0, 2);
            switch (random) {
                case 0:
                    ReducirEnfriamientoDelAtaque();
                    return true;
                case 1:
                    ActualizarResistencia();
                    return true;
                default:
                    break;
            }
        }
        return false;
    }

    public void ActualizarResistencia() {
        // Subtracts a fixed 0.05 from the current value, so four updates give 0.8; this method
        // sets no lower bound.
        resistencia -= 0.05f; // PERDIDA DEL 5 % POR CADA ACTUALIZACION
    }

    public int GetCantidadAtaques() {
        return ataques.Count;
    }

    public void SumarExperiencia(int o) {
        experiencia += o;
        if (id == 0) {
            // int divided by float gives the bar fraction, for example 10 / 20 = 0.5.
            gameController.ModificarBarraExperiencia(experiencia / experienciaAAlcanzar);
        }
    }

    public int GetExperiencia() {
        return experiencia;
    }

    public void SetPausa(bool b) {
        // The local flag flips on every call whatever b is, while each planet receives b itself.
        // Calls must therefore alternate true and false to keep both in step.
        pausa = !pausa;
        foreach (Planeta p in planetas) {
            p.SetPausa(b);
        }
    }

    private void SubirNivelIA(int random, int random2) {
        if (PuedeSubirElDaño()) {
            AumentarDañoDelAtaque();
        } else {
            switch (random2) {
                case 0:
                    ReducirEnfriamientoDelAtaque();
                    break;
                case 1:
                    AumentarVelocidadDelAtaque();
                    break;
                case 2:
                    ActualizarResistencia();
                    break;
            }
        }
    }

    public int GetPlanetasConquistados() {
        return planetas.Count;
    }

    public int GetNivel() {
        return nivel;
    }

    public bool PuedeSubirElDaño() {
        // nivel is already incremented when this is checked, so level 0 never qualifies here.
        // Damage can rise only at levels 10, 20 and so on, and only below the prefab count.
        return nivel % 10 == 0 && dañoDelAtaque < gameController.prefabAtaques.Length;
    }

    public Vector3 GetFirstPlanetAtBeggining() {
        // Needs at least one planet; index 0 is the first one passed to AgregarPlaneta that is
        // still owned.
        return planetas[0].transform.position;
    }

    public void TipPrimeraSeleccion() {
        // Only the player's first call shows the tip, but the flag is set for every competitor.
        if (!tipPrimeraSeleccion && id == 0) {
            gameController.TipPrimeraSeleccion();
        }
        tipPrimeraSeleccion = true;
    }
    public bool GetTipPrimeraSeleccion() {
        return tipPrimeraSeleccion;
    }

    public float GetResistencia() {
        return resistencia;
    }
}
