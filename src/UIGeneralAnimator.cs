/*
 * Offers one-call fades for text, image and CanvasGroup alpha, plus a uniform scale tween, all
 * lasting animDuration, for wiring to UI events.
 */
using UnityEngine;

public class UIGeneralAnimator : MonoBehaviour {

    public float animDuration = 1.0f;
    public float delay;
    RectTransform rectTransform;

	// Use this for initialization
	void Start ()
    {
        rectTransform = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void FadeText(float to)
    {
        LeanTween.alphaText(rectTransform, to, animDuration);
    }

    public void FadeUIImage(float to)
    {
        LeanTween.alpha(rectTransform, to, animDuration);
    }

    /// <summary>
    /// Only this fade applies delay, and it looks up the CanvasGroup on each call instead of
    /// caching it in Start.
    /// </summary>
    public void FadeCanvasGroup(float to)
    {
        LeanTween.alphaCanvas(GetComponent<CanvasGroup>(), to, animDuration).setDelay(delay);
    }

    public void ScaleUIComponent(float scaleFactor)
    {
        Vector3 scaleTo = new Vector3(scaleFactor, scaleFactor, scaleFactor);
        LeanTween.scale(gameObject, scaleTo, animDuration);
    }
}
