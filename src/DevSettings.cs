/*
 * Keeps one persistent developer panel that exists only in debug builds. Its buttons wipe saved
 * PlayerPrefs, jump to a scene by build index and toggle the panel's visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DevSettings : MonoBehaviour {

    public static DevSettings instance = null;
    public InputField sceneInput;
    CanvasGroup canvasGroup;

    private void Awake()
    {
		// If debug is off the destory the object
		if(!Debug.isDebugBuild)
		{
			Destroy(gameObject);
		}
		

        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start () {

        canvasGroup = GetComponent<CanvasGroup>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ClearPrefs()
    {
        PlayerPrefs.DeleteAll();
    }

    public void LoadNewScene()
    {
        // The field must hold a whole number; any other text makes int.Parse throw.
        SceneManager.LoadScene(int.Parse(sceneInput.text));
    }

    public void ShowHideDevCanvas()
    {
        // Any alpha other than exactly 1, including a half-faded value, counts as hidden and is
        // set to 1.
        if(canvasGroup.alpha == 1)
        {
            canvasGroup.alpha = 0;
        }
        else
        {
            canvasGroup.alpha = 1;
        }
        
    }
}
