/*
 * Fades the CanvasGroups found under this object one after another, forward to show them or
 * backward to hide them, with each fade starting 0.25 seconds after the one before.
 */
using UnityEngine;

public class UIAnimator : MonoBehaviour
{
    public CanvasGroup[] imageList;
    bool isPlayClicked;

    // Use this for initialization
    void Start()
    {
        imageList = GetComponentsInChildren<CanvasGroup>();
    }

    public void SetPlayClicked(bool isClicked)
    {
        // cancelAll stops every running LeanTween tween, not only these fades, so a reversed call
        // starts from the current alphas.
        LeanTween.cancelAll();
        float atTime = 0;
        if (isClicked)
        {
            // Only groups that need to change take a slot: if three are below 1, their delays are
            // 0, 0.25 and 0.5.
            for (int i = 0; i < imageList.Length; i++)
            {
                if (imageList[i].alpha < 1.0f)
                {
                    LeanTween.alphaCanvas(imageList[i], 1, 0.25f).setDelay(atTime);
                    atTime += 0.25f;
                }
            }
        }
        else
        {
            for (int i = imageList.Length - 1; i > 0; i--)
            {
                if (imageList[i].alpha > 0f)
                {
                    LeanTween.alphaCanvas(imageList[i], 0, 0.25f).setDelay(atTime);
                    atTime += 0.25f;
                }
            }
        }
    }
}
