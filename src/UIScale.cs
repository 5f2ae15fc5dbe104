/*
 * Scales this UI object on pointer press and release. Each direction is switched on by its own
 * flag and has its own target scale and duration.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIScale : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    
    public bool pointerUp_animate;
    public bool pointerDown_animate;

    public Vector3 pointerUp_scaleTo;
    public Vector3 pointerDown_scaleTo;

    public float pointerUp_animationDuration = 1.0f;
    public float pointerDown_animationDuration = 0.25f;

    public void OnPointerDown(PointerEventData data)
    {
        if (pointerDown_animate)
        {
            LeanTween.scale(gameObject, pointerDown_scaleTo, pointerDown_animationDuration);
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
            LeanTween.scale(gameObject, pointerUp_scaleTo, pointerUp_animationDuration);
        }
    }
}
