using UnityEngine;
using UnityEngine.UI;


public class UIScrollView : MonoBehaviour
{
    ScrollRect scrollRect;
	public CanvasGroup canvasGroup;
    
	// Use this for initialization
	void Start () {
        scrollRect = GetComponent<ScrollRect>();
    }
	
	// Update is called once per frame
	void Update () {

        // Shows the canvas group only within the top 2% of the scroll range.
        if(scrollRect.verticalNormalizedPosition < 0.98f)
        {
			LeanTween.alphaCanvas(canvasGroup,0,0.25f);
        }
        else
        {
			LeanTween.alphaCanvas(canvasGroup, 1, 0.25f);
        }

    }
}
