using UnityEngine;
using UnityEngine.UI;

public class CanvasScript : MonoBehaviour {
    /// <summary>
    /// Explicit empty constructor; Unity creates MonoBehaviours itself, so this does no setup.
    /// </summary>
    public CanvasScript () {}

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
    void Update () {
	}
}
