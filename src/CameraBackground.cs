/*
 * Picks a random background sprite at start and records the camera's orthographic size plus the
 * local scale and position of the first object tagged Datos.
 */
using UnityEngine;

public class CameraBackground : MonoBehaviour {
    public Camera camera;
    public Sprite[] fondos;
    GameObject[] datos;
    Vector3 escalaInicial, posicionInicial;
    float cameraSizeInicial = 5f;
    void Start () {
        GetComponent<SpriteRenderer>().sprite = fondos[Random.Range(0, fondos.Length)];
        cameraSizeInicial = camera.orthographicSize;
        datos = GameObject.FindGameObjectsWithTag("Datos");
        escalaInicial = datos[0].transform.localScale;
        posicionInicial = datos[0].transform.localPosition;
	}

	void Update () {
	}
}
