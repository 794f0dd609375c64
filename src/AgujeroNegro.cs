/*
 * Counts a randomized lifetime down in 0.1-second steps while the game is unpaused, then clears
 * the Animator flag "Vida" and destroys the object one second later.
 */
using UnityEngine;
using System.Collections;

public class AgujeroNegro : MonoBehaviour {

	private GameController gc;
	public float vida=10;

	void Start ()
	{
		// Draws within half of vida on either side, so 10 gives a value from 5 to 15.
		vida=Random.Range(vida-(vida/2),vida+(vida/2));
		gc=GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		GetComponent<Animator>().SetBool("Vida",true);
		StartCoroutine(Controlar());
	}

	void Update ()
	{
		transform.Rotate(-Vector3.forward);
	}

	private IEnumerator Controlar()
	{
		while(true)
		{
			while(vida>0)
			{
				if(!gc.IsPaused())
				{
					vida-=0.1f;
				}
				yield return new WaitForSeconds(0.1f);
			}
			
			GetComponent<Animator>().SetBool("Vida",false);
			yield return new WaitForSeconds(1f);
			Destroy(gameObject);
		}
	}
}
