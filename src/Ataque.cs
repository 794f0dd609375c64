/*
 * Sets up an attack from its owning competitor and rolls a critical hit from the owner's level. On
 * trigger contact it either hits a planet and grants experience, or asks the owner to remove the
 * attack.
 */
using UnityEngine;
using System.Collections;

public class Ataque : MonoBehaviour {

	private Competidor competidor;
	private int idPlanetaAtacante;
	private GameController gc;

	public Sprite[] criticoFX;

	private bool critico=false;

	public void Configurar(Competidor c,int planetaID, Vector2 pos, Quaternion angulo, GameController _gc)
	{
		transform.rotation=angulo;
		gc=_gc;
		transform.position=pos;
		idPlanetaAtacante=planetaID;
		competidor=c;

		GetComponent<SpriteRenderer>().color=competidor.GetColorCompetidor();
		transform.GetChild(0).GetComponent<SpriteRenderer>().color=competidor.GetColorCompetidor();
		// The attack is critical when a 1–100 roll exceeds 100 minus the level; at level 20 it
		// crits on rolls of 81–100, a 20% chance.
		if(100-c.GetNivel()<Random.Range(1,101))
		{
			transform.GetChild(1).gameObject.SetActive(true);
			critico=true;
			StartCoroutine(Critico());
		}
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		if(c.tag=="Planeta")
		{
			Planeta planeta=c.GetComponent<Planeta>();
			
			// Storing this attack's instance ID on the planet stops repeated trigger entries by
			// the same attack from hitting twice.
			if(planeta.GetLasAttackID()!=GetInstanceID())
			{
				planeta.SetLasAttackID(GetInstanceID());
				// An unowned planet is hit for 1 experience and an enemy planet other than the
				// launching one for 2, while a planet of the same owner only removes the attack.
				if(planeta.GetCompetidor()==null)
				{
					AtaqueEfectuado(planeta);
					competidor.SumarExperiencia(1);

					competidor.EliminarAtaque(transform);
				}
				else if(c.gameObject.GetInstanceID()!=idPlanetaAtacante)
				{
					if(planeta.GetCompetidor().GetIdCompetidor()==competidor.GetIdCompetidor())
					{
						competidor.EliminarAtaque(transform);
					}
					else
					{
						AtaqueEfectuado(planeta);
						competidor.SumarExperiencia(2);

						competidor.EliminarAtaque(transform);
					}
				}
			}
		}
		else if(c.tag=="Inmunity")
		{
			// Immunity colliders are matched to their root Planeta, and only those not belonging
			// to the launching planet stop the attack.
			if(c.transform.root.GetComponent<Planeta>().gameObject.GetInstanceID()!=idPlanetaAtacante)
			{
				competidor.EliminarAtaque(transform);
			}
		}
		else if (c.tag=="AgujeroNegro")
		{
			competidor.EliminarAtaque(transform);
		}
	}

	private void AtaqueEfectuado(Planeta p)
	{
		p.RecibirAtaque(competidor,critico);
	}

	private IEnumerator Critico()
	{
		SpriteRenderer sR=transform.GetChild(1).GetComponent<SpriteRenderer>();
		// Loops over criticoFX with 0.025 s per sprite until the object is destroyed.
		while(true)
		{
			foreach(Sprite s in criticoFX)
			{
				sR.sprite=s;
				yield return new WaitForSeconds(0.025f);
			}
		}
	}
}
