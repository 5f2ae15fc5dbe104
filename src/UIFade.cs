/*
 * Fades this UI element's graphic on pointer press and release. Each direction is enabled by its
 * own flag and uses its own target alpha and duration.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIFade : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    
    public bool pointerUp_animate;
    public bool pointerDown_animate;

    public float pointerUp_fadeTo;
    public float pointerDown_fadeTo;

    public float pointerUp_animationDuration = 1.0f;
    public float pointerDown_animationDuration = 0.25f;

    public void OnPointerDown(PointerEventData data)
    {
        if (pointerDown_animate)
        {
            LeanTween.alpha(GetComponent<RectTransform>(), pointerDown_fadeTo, pointerDown_animationDuration);
        }
    }

    /// <summary>
    /// By default release takes 1 second and press 0.25, so the press change is quick and the
    /// return is slow.
    /// </summary>
    public void OnPointerUp(PointerEventData data)
    {
        if (pointerUp_animate)
        {
            LeanTween.alpha(GetComponent<RectTransform>(), pointerUp_fadeTo, pointerUp_animationDuration);
        }
    }
}
