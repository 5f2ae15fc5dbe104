/*
 * Runs one persistent game object that survives scene loads: it finds the player, handles level
 * completion and scene progression, stores unlocked levels in PlayerPrefs and drives the floating
 * in-game menu. Finish starts the success effects and calls LoadNextScene two seconds later.
 * LoadNextScene either unlocks and fades into the next build scene or, on the last scene, shows
 * the game-over panel. Back-to-menu and reset do nothing while Initiate.areWeFading is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public static GameManager instance = null;

	GameObject player;
	[HideInInspector]
	public bool isGameOver;

	public Text tvMessage;

	[HideInInspector]
	public bool isPlayClicked;

	public GameObject gameOverPanel;
	public GameObject floatingMenuPanel;

	public CanvasGroup btnMenu;
	public CanvasGroup btnReset;

	public RectTransform btnFloatingMenuImage;


	bool isFloatingMenuShowing;


	void Awake()
	{
		Application.targetFrameRate = 60;

		// Reserves room for 200 simultaneous LeanTween tweens before any tween is started.
		LeanTween.init(200);

		if (instance == null)
		{
			instance = this;
		}
		else if(instance != this)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
		gameOverPanel.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {

		// The player is looked up lazily because this object persists while each scene brings its
		// own player.
		if(player == null)
		{			
			player = GameObject.FindGameObjectWithTag("Player");
		}
		
		// While isGameOver is set, these tweens are restarted every frame, shrinking the player
		// and sinking it to y -0.95; ObjectSpawnAnimator.StartLevel clears the flag when a level
		// begins.
		if(isGameOver)
		{
			LeanTween.scale(player, new Vector3(0.9f, 0.9f, 0.9f), 0.5f);
			LeanTween.moveY(player, -0.95f,0.5f).setDelay(0.5f);
			
		}
	}

	public void Finish()
	{
		isGameOver = true;
		player.GetComponent<PlayerFlipper>().input = false;


		SoundManager.instance.PlaySuccessSFX();
		tvMessage.transform.localScale = new Vector3(2, 2, 2);
		LeanTween.scale(tvMessage.rectTransform, new Vector3(2.2f, 2.2f, 2.2f), 1.0f).setOnComplete(ResetTvSuccess);
		LeanTween.alphaText(tvMessage.rectTransform, 1, 1f);

		Invoke("LoadNextScene", 2.0f);
	}

	void ResetTvSuccess()
	{
		LeanTween.alphaText(tvMessage.rectTransform, 0, 0.5f);
	}

	void LoadNextScene()
	{
		int currentScene = SceneManager.GetActiveScene().buildIndex;
		int gameEndIndex = SceneManager.sceneCountInBuildSettings;

		// With five scenes in the build, finishing the scene at index 4 gives 4 + 1 == 5, so the
		// end panel shows instead of a new scene loading.
		if(SceneManager.GetActiveScene().buildIndex + 1 == gameEndIndex)
		{
			isGameOver = false;
			Debug.Log("Game Ended");

			player.GetComponent<MeshRenderer>().enabled = false;
			gameOverPanel.SetActive(true);
			LeanTween.alphaCanvas(gameOverPanel.GetComponent<CanvasGroup>(), 1, 0.5f);
		}
		else
		{
			string sceneName = NameFromIndex(currentScene + 1);
			// Unlocking writes the scene name as a PlayerPrefs key with value 1, and
			// UserDataManager matches these keys against level button names.
			UnlockLevel(sceneName);
            if (Application.CanStreamedLevelBeLoaded(sceneName))
			{
				Initiate.Fade(sceneName, new Color(0.08f, 0.08f, 0.08f, 1), 1.0f);
				isGameOver = false;
			}
			else
			{
				Debug.Log("No Scene Found");
				isGameOver = false;
			}
		}
	}

    void DisableGameOverPanel()
    {
        gameOverPanel.SetActive(false);
    }

	public void BackToMainMenu()
	{
		if (Initiate.areWeFading)
			return;


		if(isFloatingMenuShowing)
			OnFloatingMenuClicked();

		ShowFloatingMenu(false);

		SoundManager.instance.PlayBackToMenuSFX();
		Debug.Log("Clicked Back To Menu");
		LeanTween.alphaCanvas(gameOverPanel.GetComponent<CanvasGroup>(), 0, 0.5f).setOnComplete(DisableGameOverPanel);
		Initiate.Fade("MainMenu", new Color(0.08f, 0.08f, 0.08f, 1), 1.0f); 
	}

	/// <summary>
	/// Strips the folder and extension from the build path: Assets/Scenes/Level_1.2.unity gives
	/// Level_1.2, because only the text after the last dot is cut.
	/// </summary>
	static string NameFromIndex(int BuildIndex)
	{
        string path = SceneUtility.GetScenePathByBuildIndex(BuildIndex);
        int slash = path.LastIndexOf('/');
        string name = path.Substring(slash + 1);
        int dot = name.LastIndexOf('.');
        return name.Substring(0, dot);
	}

	public void SetIsPlayClicked(bool isClicked)
	{
		isPlayClicked = isClicked;
	}

	void UnlockLevel(string levelName)
	{
		PlayerPrefs.SetInt(levelName, 1);
	}

	public void ShowFloatingMenu(bool isShowing)
	{
		if(isShowing)
		{
			LeanTween.alphaCanvas(floatingMenuPanel.GetComponent<CanvasGroup>(), 1f, 0.5f);
		}
		else
		{
			LeanTween.alphaCanvas(floatingMenuPanel.GetComponent<CanvasGroup>(), 0f, 0.5f);
		}
	}

	public void ResetCurrentScene()
	{
		if (Initiate.areWeFading)
			return;

		OnFloatingMenuClicked();
		Initiate.Fade(NameFromIndex(SceneManager.GetActiveScene().buildIndex), Color.black, 1f);
		SoundManager.instance.PlaySuccessSFX();
	}

	public void OnFloatingMenuClicked() {

		// Clicks that arrive while the isTweening check is true are dropped, so the flag flips
		// only between animations.
		bool isAnimating = LeanTween.isTweening((GameObject)null);

		if (isAnimating)
			return;

		// Closing fades reset before menu and opening fades menu before reset, so the buttons
		// appear and disappear in mirrored order.
		if (isFloatingMenuShowing)
		{
			SoundManager.instance.PlayFloatingMenuCloseSFX();
			LeanTween.rotate(btnFloatingMenuImage, -45f, 0.5f);
			LeanTween.alphaCanvas(btnReset, 0, 0.25f);
			LeanTween.alphaCanvas(btnMenu, 0, 0.25f).setDelay(0.25f);
			isFloatingMenuShowing = false;
		}
		else
		{
			
			SoundManager.instance.PlayFloatingMenuOpenSFX();
			LeanTween.rotate(btnFloatingMenuImage, 45f, 0.5f);
			LeanTween.alphaCanvas(btnMenu, 1, 0.25f);
			LeanTween.alphaCanvas(btnReset, 1, 0.25f).setDelay(0.25f);
			isFloatingMenuShowing = true;
		}
	}
}
