using UnityEngine;

public class AlphaChecker : MonoBehaviour
{
    CanvasGroup canvasGroup;

	// Use this for initialization
	void Start () {
        canvasGroup = GetComponent<CanvasGroup>();
	}
	
	// Update is called once per frame
	void Update () {
		
        // Input is allowed only when the group is nearly fully visible, so a panel can't be
        // clicked mid-fade.
        if(canvasGroup.alpha > 0.99f)
        {
            canvasGroup.blocksRaycasts = true;
            canvasGroup.interactable = true;
        }
        else
        {
            canvasGroup.blocksRaycasts = false;
            canvasGroup.interactable = false;
        }
	}
}
