/*
 * Invokes onBackPressed on the Escape key once GameManager records that play was clicked. It also
 * loads scenes by name with a fade and shows the floating menu one second later.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour {

    public UnityEvent onBackPressed = new UnityEvent();

    void Awake()
    {
        Application.targetFrameRate = 60;
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

    
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameManager.instance.isPlayClicked && onBackPressed != null)
            {
                onBackPressed.Invoke();
            }
        }

	}

	public void LoadScene(string sceneName)
	{
		Initiate.Fade(sceneName, Color.black, 1.0f);
		// The one-second delay matches the fade duration passed just above.
		Invoke("TriggerFloatingMenu", 1f);
	}

	void TriggerFloatingMenu()
	{
		GameManager.instance.ShowFloatingMenu(true);
	}

}
