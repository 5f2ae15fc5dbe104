// The build's scenes, built in code as the Editor would have saved them, with each scene event wired.
// Art and sounds are blank placeholders: a named AudioClip, a Renderer with a colour.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Register hands SceneManager one builder per scene: the three build scenes by asset path,
/// Controllers by name only.
/// </summary>
static class Scenes
{
	public static void Register()
	{
		SceneManager.AddToBuild("Assets/Scenes/MainMenu.unity", MainMenu);
		// Level_1.1 has three tiles and a finish at (3,0,0), beyond the last tile along x, with
		// counter 1. Level_1.2 has two tiles and a finish at (1,0,1), ahead of its last tile, with
		// counter 2.
		SceneManager.AddToBuild("Assets/Scenes/Level_1.1.unity", () => Level(3, 1, new Vector3(3, 0, 0)));
		SceneManager.AddToBuild("Assets/Scenes/Level_1.2.unity", () => Level(2, 2, new Vector3(1, 0, 1)));
		SceneManager.Add("Controllers", Controllers);
	}

	static GameObject Ui(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		// AddComponent swaps out the default Transform, so a UI object's transform is this
		// RectTransform; the RectTransform cast below depends on that.
		o.AddComponent<RectTransform>();
		if (parent != null) o.transform.SetParent(parent.transform);
		return o;
	}

	static GameObject Group(string name, GameObject parent, float alpha)
	{
		GameObject o = Ui(name, parent);
		o.AddComponent<CanvasGroup>().alpha = alpha;
		o.AddComponent<AlphaChecker>();
		return o;
	}

	static GameObject Clickable(GameObject o, params Action[] onClick)
	{
		Button button = o.AddComponent<Button>();
		// Listeners run in the order passed, which the Play button's chain relies on.
		foreach (Action call in onClick) button.onClick.AddListener(call);
		return o;
	}

	/// <summary>
	/// Only the name is given; the stub's PlayOneShot prints that name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void MainMenu()
	{
		// Kept across scenes: GameManager's canvas, the SoundManager and the dev panel.
		GameObject canvas = Ui("GameCanvas", null);
		GameManager gameManager = canvas.AddComponent<GameManager>();
		gameManager.tvMessage = Ui("Message", canvas).AddComponent<Text>();
		gameManager.tvMessage.text = "Level Complete";
		// The message text is set but starts fully transparent.
		gameManager.tvMessage.color.a = 0;
		// Alpha 0 hides the panel, but its group stays interactable, so Program's Click still
		// reaches HomeButton.
		gameManager.gameOverPanel = Group("GameOverPanel", canvas, 0);
		Clickable(Ui("HomeButton", gameManager.gameOverPanel), gameManager.BackToMainMenu);
		gameManager.floatingMenuPanel = Group("FloatingMenu", canvas, 0);
		GameObject toggle = Clickable(Ui("FloatingMenuButton", gameManager.floatingMenuPanel), gameManager.OnFloatingMenuClicked);
		gameManager.btnFloatingMenuImage = (RectTransform)Ui("FloatingMenuIcon", toggle).transform;
		// MenuButton and ResetButton are each their own CanvasGroup at alpha 0, and GameManager
		// keeps those groups.
		gameManager.btnMenu = Clickable(Group("MenuButton", gameManager.floatingMenuPanel, 0), gameManager.BackToMainMenu).GetComponent<CanvasGroup>();
		gameManager.btnReset = Clickable(Group("ResetButton", gameManager.floatingMenuPanel, 0), gameManager.ResetCurrentScene).GetComponent<CanvasGroup>();

		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.sfxPlayerSteps = new[] { Clip("step1"), Clip("step2"), Clip("step3") };
		soundManager.sfxSuccess = Clip("success");
		soundManager.sfxBackToMenu = Clip("backToMenu");
		soundManager.sfxFloatingMenuOpen = Clip("floatingMenuOpen");
		soundManager.sfxFloatingMenuClose = Clip("floatingMenuClose");

		GameObject dev = Ui("DevCanvas", null);
		// The dev canvas is only invisible; its buttons can still be clicked.
		dev.AddComponent<CanvasGroup>().alpha = 0;
		DevSettings devSettings = dev.AddComponent<DevSettings>();
		devSettings.sceneInput = Ui("SceneInput", dev).AddComponent<InputField>();
		Clickable(Ui("DevToggle", dev), devSettings.ShowHideDevCanvas);
		Clickable(Ui("ClearPrefs", dev), devSettings.ClearPrefs);
		Clickable(Ui("LoadScene", dev), devSettings.LoadNewScene);

		// The menu itself.
		MenuManager menuManager = new GameObject("MenuManager").AddComponent<MenuManager>();
		menuManager.sfxPressStart = Clip("pressStart");
		menuManager.sfxBackPress = Clip("backPress");
		menuManager.sfxLevelSelect = Clip("levelSelect");
		SceneLoader sceneLoader = new GameObject("SceneLoader").AddComponent<SceneLoader>();

		GameObject title = Ui("Title", null);
		title.AddComponent<Text>().text = "Tile Flip";
		title.AddComponent<CanvasGroup>();
		UIGeneralAnimator titleAnimator = title.AddComponent<UIGeneralAnimator>();
		titleAnimator.delay = 0.5f;

		GameObject menu = Ui("MenuPanel", null);
		menu.AddComponent<CanvasGroup>();
		UIAnimator uiAnimator = menu.AddComponent<UIAnimator>();
		GameObject play = Ui("Play", menu);
		play.AddComponent<Graphic>();
		UIFade fade = play.AddComponent<UIFade>();
		// Play is set to animate on both pointer down (alpha 0.5, scale 0.9) and pointer up (back
		// to 1).
		fade.pointerDown_animate = fade.pointerUp_animate = true;
		fade.pointerDown_fadeTo = 0.5f;
		fade.pointerUp_fadeTo = 1;
		UIScale scale = play.AddComponent<UIScale>();
		scale.pointerDown_animate = scale.pointerUp_animate = true;
		scale.pointerDown_scaleTo = new Vector3(0.9f, 0.9f, 0.9f);
		scale.pointerUp_scaleTo = new Vector3(1, 1, 1);
		// UIAnimator cancels every tween before its own, so the title's tweens come after it.
		Clickable(play, menuManager.PlayPressStartSFX, () => menuManager.SetPlayClicked(true), () => uiAnimator.SetPlayClicked(true),
			() => titleAnimator.FadeText(0.5f), () => titleAnimator.ScaleUIComponent(0.8f), () => titleAnimator.FadeCanvasGroup(0));
		// Back undoes Play in the same order: sound, both flags cleared, then the title returned
		// to full alpha, scale 1 and group alpha 1.
		sceneLoader.onBackPressed.AddListener(menuManager.PlayBackpressSFX);
		sceneLoader.onBackPressed.AddListener(() => menuManager.SetPlayClicked(false));
		sceneLoader.onBackPressed.AddListener(() => uiAnimator.SetPlayClicked(false));
		sceneLoader.onBackPressed.AddListener(() => titleAnimator.FadeUIImage(1));
		sceneLoader.onBackPressed.AddListener(() => titleAnimator.ScaleUIComponent(1));
		sceneLoader.onBackPressed.AddListener(() => titleAnimator.FadeCanvasGroup(1));

		GameObject list = Ui("LevelList", menu);
		// The list starts hidden; the scroll command drives its ScrollRect.
		list.AddComponent<CanvasGroup>().alpha = 0;
		list.AddComponent<ScrollRect>();
		UIScrollView scrollView = list.AddComponent<UIScrollView>();
		GameObject header = Ui("Header", list);
		header.AddComponent<Text>().text = "Select Level";
		// The scroll view is given the header's CanvasGroup, not the list's own.
		scrollView.canvasGroup = header.AddComponent<CanvasGroup>();
		foreach (string level in new[] { "Level_1.1", "Level_1.2" })
		{
			// Each item's name equals its scene name, so "click Level_1.1" finds it. The foreach
			// variable is fresh each iteration, so each lambda loads its own level.
			GameObject item = Ui(level, list);
			LevelItemAnim itemAnim = item.AddComponent<LevelItemAnim>();
			Ui(level + "_Text", item).AddComponent<Text>().text = level;
			Clickable(item, itemAnim.AnimateLevelItem, menuManager.PlaySelectLevelSFX, () => sceneLoader.LoadScene(level));
		}
		// UserDataManager is given the list that holds the level items.
		new GameObject("UserDataManager").AddComponent<UserDataManager>().levelListParent = list;
	}

	// A row of tiles from the origin along x, the player on the first; the finish lies next to the last tile.
	static void Level(int tileCount, int lastCounter, Vector3 finishPosition)
	{
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<MeshRenderer>();
		player.AddComponent<SwipeDetector>();
		player.AddComponent<PlayerFlipper>();
		player.AddComponent<CollideManager>();
		// Taller than the cube, so it keeps touching the tile below all through a flip, and narrower, so it never
		// touches the neighbours.
		BoxCollider body = player.AddComponent<BoxCollider>();
		// Half-widths 0.45 + 0.5 = 0.95 are below the spacing of 1, so neighbouring tiles never
		// overlap the player.
		body.size = new Vector3(0.9f, 1.5f, 0.9f);
		// A disabled collider is skipped by the trigger checks until something enables it.
		body.enabled = false;
		new GameObject("LevelManager") { tag = "levelmanager" }.AddComponent<LevelManager>();

		GameObject prefabs = new GameObject("TilePrefabs");
		// Tiles under an inactive holder run no scripts and GameObject.Find cannot see them. An
		// Instantiate copy takes the tile's own active flag, true, not the holder's.
		prefabs.SetActive(false);
		BoardManager boardManager = new GameObject("BoardManager").AddComponent<BoardManager>();
		boardManager.dimenX = tileCount;
		boardManager.dimenZ = 1;
		boardManager.boardSize = 1;
		boardManager.tileDark = Tile("TileDark", prefabs, new Color(0.3f, 0.3f, 0.3f));
		boardManager.tileLight = Tile("TileLight", prefabs, Color.white);
		// Board is looked up below by name, so it must exist and be active after BuildBoard.
		boardManager.BuildBoard();

		GameObject finish = new GameObject("Finish") { tag = "finish" };
		finish.transform.position = finishPosition;
		// A trigger box on the finish lets the player's enabled body raise OnTriggerEnter.
		finish.AddComponent<BoxCollider>().isTrigger = true;
		GameObject lightRay = new GameObject("LightRay");
		lightRay.AddComponent<MeshRenderer>();
		// The position is set before parenting; the stub's SetParent does not move the child.
		lightRay.transform.position = finishPosition;
		lightRay.transform.SetParent(finish.transform);

		GameObject board = GameObject.Find("Board");
		board.GetComponent<ObjectSpawnAnimator>().LightRay = lightRay;
		// Edge locks: the row's ends are closed, but for the side that leads to the finish.
		foreach (Transform tile in board.transform)
		{
			// Exact float equality relies on whole-number tile positions. If the last tile of
			// Level_1.1 sits at (2,0,0), its right neighbour (3,0,0) is the finish, so right stays
			// open; in Level_1.2, (2,0,0) is not (1,0,1), so right is locked.
			bool isLast = tile.position.x == tileCount - 1;
			// A tile without a DirectionLocker gives null, and the assignments below then throw.
			DirectionLocker locker = tile.GetComponent<DirectionLocker>();
			locker.isLeftLocked = tile.position.x == 0;
			locker.isRightLocked = isLast && tile.position + Vector3.right != finishPosition;
			if (isLast) tile.GetComponent<FloorTile>().counter = lastCounter;
		}
	}

	static GameObject Tile(string name, GameObject holder, Color color)
	{
		GameObject tile = new GameObject(name);
		tile.transform.SetParent(holder.transform);
		tile.AddComponent<MeshRenderer>().material.color = color;
		tile.AddComponent<BoxCollider>().isTrigger = true;
		// Gravity is off, so the stub's physics leaves the tile in place until useGravity is
		// turned on.
		tile.AddComponent<Rigidbody>().useGravity = false;
		tile.AddComponent<FloorTile>();
		// Each tile gets two children, Marker1 and Marker2.
		for (int i = 1; i <= 2; i++) new GameObject("Marker" + i).AddComponent<MeshRenderer>().transform.SetParent(tile.transform);
		return tile;
	}

	static void Controllers()
	{
		GameObject bouncer = new GameObject("Bouncer");
		bouncer.AddComponent<SwipeDetector>();
		bouncer.AddComponent<PlayerBounce>();
		GameObject model = new GameObject("Model");
		model.AddComponent<Animator>();
		// The animation controller is pointed at the bouncer, a separate object from the model.
		model.AddComponent<AnimationController>().thePlayer = bouncer;

		GameObject mover = new GameObject("Mover");
		// The mover starts at z 3.
		mover.transform.position = new Vector3(0, 0, 3);
		PlayerController playerController = mover.AddComponent<PlayerController>();
		playerController.tvPos = Ui("PositionText", null).AddComponent<Text>();
		// Each click moves the player by (1, 0).
		Clickable(Ui("MoveButton", null), () => playerController.MovePlayer(new Vector2(1, 0)));
	}
}
