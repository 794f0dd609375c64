/*
 * Zoom is clamped to sizes 3 to 15 whatever the scroll or pinch amount, and at 15 the background
 * scale is 5.25 and the Datos object's 1.5; dragging moves the camera against the drag, and
 * clicking an own planet centres the camera on it within three seconds.
 */
using UnityEngine;
using Xunit;

public class CamaraTest
{
	[Fact]
	public void LaCamaraHaceZoomEntreTresYQuinceSeArrastraYSigueAlPlaneta ()
	{
		Consola consola = Juego.Cargar ("Tips 1", "Random 3");
		Camera camara = Camera.main;
		Transform datos = GameObject.FindGameObjectWithTag ("Datos").transform;
		consola.Ejecutar ("scroll 10");
		Assert.Equal (3, camara.orthographicSize);
		consola.Ejecutar ("pinch 1000");
		Assert.Equal (15, camara.orthographicSize);
		consola.Ejecutar ("scroll -1");
		Assert.Equal (15, camara.orthographicSize);
		Assert.Equal (1.75f * 3, Juego.Control.background.localScale.x, 3);
		Assert.Equal (1.5f, datos.localScale.x, 3);

		consola.Ejecutar ("wait 3");
		Vector3 antes = camara.transform.position;
		consola.Ejecutar ("drag 5 5 7 7");
		Assert.True (camara.transform.position.x < antes.x && camara.transform.position.y < antes.y);

		Planeta propio = Juego.De (0) [0];
		Juego.Clic (consola, propio.transform.position);
		consola.Ejecutar ("wait 3");
		Assert.True (Vector2.Distance (camara.transform.position, propio.transform.position) < 0.1f);
	}
}
