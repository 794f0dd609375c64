/*
 * Glides the camera toward a point set through AsignarPlaneta, keeping its own z, but only while
 * the left mouse button is up. The origin at the camera's z serves as the no-target marker.
 */
using UnityEngine;

public class CameraSeguirPlaneta : MonoBehaviour {
    public float velocidad = 2f;
    private Vector3 planeta;

    private void Awake() {
        planeta = new Vector3(0, 0, this.transform.position.z);
    }

    private void Update() {
        if (!Input.GetMouseButton(0)) {
            if (planeta != new Vector3(0, 0, this.transform.position.z)) {
                this.transform.position = Vector3.Lerp(this.transform.position, planeta, Time.deltaTime * velocidad);
                // Resets the target to the no-target marker once within 0.05 units, which ends the
                // glide.
                if (Vector3.Distance(this.transform.position, planeta) < 0.05f) {
                    planeta = new Vector3(0, 0, this.transform.position.z);
                }
            }
        }
        
    }

    public void AsignarPlaneta(Vector3 p) {
        planeta = new Vector3(p.x, p.y, this.transform.position.z);
    }
}
