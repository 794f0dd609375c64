/*
 * Initializes Unity Ads with the serialized game ID. MostrarPublicidad shows an ad if one is
 * ready, waits until it closes, resets the time scale and loads the Idioma scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class SimpleAds : MonoBehaviour {	
	[SerializeField] string gameID;

    public void Inicializar()
    {
        Advertisement.Initialize(gameID, false);
    }

    public IEnumerator MostrarPublicidad()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }

        while (Advertisement.isShowing)
        {
            yield return null;
        }

        Time.timeScale = 1;

        Application.LoadLevel("Idioma");

        yield return true;
    }
}
