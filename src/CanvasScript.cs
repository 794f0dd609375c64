using UnityEngine;
using UnityEngine.UI;

public class CanvasScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
    void Update () {
	}
}
