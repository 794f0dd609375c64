/*
 * Plays a one-shot ring pulse. Each frame the AroEfecto child grows and fades, and once it is
 * nearly transparent it resets to zero scale and full opacity and disables this component until
 * AroEfecto enables it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class StrategyPause : MonoBehaviour {
    private RectTransform aro;
    private Image spriteRenderer;

    private void Awake()
    {
        aro = transform.FindChild("AroEfecto").GetComponent<RectTransform>();
        aro.localScale = Vector3.zero;
        spriteRenderer = aro.gameObject.GetComponent<Image>();
    }

    private void Update()
    {
        aro.localScale += new Vector3(Time.fixedDeltaTime, Time.fixedDeltaTime, 0);
        // Alpha falls by 2 per second, so a pulse lasts about half a second.
        spriteRenderer.color = new Color(1,1,1, spriteRenderer.color.a - Time.deltaTime * 2);

        if (spriteRenderer.color.a <= 0.01f)
        {
            aro.localScale = Vector3.zero;
            spriteRenderer.color = new Color(1, 1, 1, 1);
            this.enabled = false;
        }
    }

    public void AroEfecto()
    {
        this.enabled = true;
    }
}
