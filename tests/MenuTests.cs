/*
 * Drives MainMenu and the in-level floating menu through clicks, pointer down and up, keys, typed
 * text and scrolls, then checks PlayerPrefs, button states, CanvasGroup fades, transforms and
 * console lines. Level buttons, the level list, the floating menu, the way back to MainMenu, the
 * dev panel and the fade and scale helpers are each covered, with waits chosen to land mid-tween
 * or after a tween ends.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void Level_select_locks_levels_without_an_unlock()
	{
		Open("MainMenu", "click Level_1.2");
		// Every test starts with PlayerPrefs deleted, so this 1 shows the game itself writes the
		// first level's unlock by this point.
		Assert.Equal(1, PlayerPrefs.GetInt("Level_1.1"));
		Assert.True(Get<Button>("Level_1.1").enabled);
		Assert.Equal("Level_1.1", Get<Text>("Level_1.1_Text").text);
		Assert.False(Get<Button>("Level_1.2").enabled);
		// A locked level's text is replaced by Locked at font size 45.
		Assert.Equal(("Locked", 45), (Get<Text>("Level_1.2_Text").text, Get<Text>("Level_1.2_Text").fontSize));
		Assert.Contains("Level_1.2 is not clickable", Output);
		Assert.DoesNotContain("levelSelect", Output);
	}

	[Fact]
	public void Play_shows_the_level_list_and_escape_hides_it_in_reverse()
	{
		// The escape before Play logs no backPress, so going back needs the list to be open first.
		Open("MainMenu", "key escape", "click Play", "wait 0.25");
		Assert.DoesNotContain("backPress", Output);
		Assert.True(Output.Contains("pressStart") && GameManager.instance.isPlayClicked);
		Assert.Equal(1, Get<CanvasGroup>("LevelList").alpha, 3);
		Run("key escape", "wait 0.2");
		Assert.True(Output.Contains("backPress") && !GameManager.instance.isPlayClicked);
		// 0.2 s after escape the list is still fully shown, so hiding runs in reverse with its
		// fade last; by 0.6 s it has reached 0.
		Assert.Equal(1, Get<CanvasGroup>("LevelList").alpha, 3);
		Run("wait 0.4");
		Assert.Equal(0, Get<CanvasGroup>("LevelList").alpha, 3);
		Assert.Equal(1, Get<CanvasGroup>("MenuPanel").alpha);
	}

	[Fact]
	public void Level_button_grows_and_fades_to_the_level_where_the_floating_menu_shows()
	{
		Open("MainMenu", "click Level_1.1", "wait 0.5");
		Assert.Contains("PlayOneShot: levelSelect", Output);
		// Within 0.5 s of the click the level button has grown to 1.1.
		Near(new Vector3(1.1f, 1.1f, 1.1f), Find("Level_1.1").transform.localScale);
		// 1.6 s in all from the click to the level's load, after which its floating menu is shown.
		Run("wait 1.1");
		Assert.Contains("Scene loaded: Level_1.1", Output);
		Assert.Equal(1, Get<CanvasGroup>("FloatingMenu").alpha, 3);
	}

	[Fact]
	public void Floating_menu_opens_closes_ignores_clicks_while_tweening_and_resets()
	{
		// 3.5 s after the level button the floating menu is usable; ResetButton refuses a click
		// while the menu is closed, and the second FloatingMenuButton click, made while the
		// opening tween runs, is ignored, so only one open sound plays.
		Open("MainMenu", "click Level_1.1", "wait 3.5", "click ResetButton", "click FloatingMenuButton", "click FloatingMenuButton", "wait 0.6");
		Assert.Contains("ResetButton is not clickable", Output);
		Assert.Equal(1, Count("PlayOneShot: floatingMenuOpen"));
		// Open, the icon is turned 45 degrees about the z axis.
		Near(Quaternion.AngleAxis(45, Vector3.forward) * Vector3.right, Find("FloatingMenuIcon").transform.rotation * Vector3.right);
		Assert.Equal(1, Get<CanvasGroup>("ResetButton").alpha, 3);
		Run("click FloatingMenuButton", "wait 0.6");
		Near(Vector3.right, Find("FloatingMenuIcon").transform.rotation * Vector3.right);
		Assert.Equal(0, Get<CanvasGroup>("MenuButton").alpha, 3);
		Run("click FloatingMenuButton", "wait 0.6", "click ResetButton", "wait 1.1");
		// Reset closes the menu, plays success and reloads the current level, which makes two
		// loads of Level_1.1.
		Assert.Contains("floatingMenuClose\nPlayOneShot: success", Output);
		Assert.Equal(2, Count("Scene loaded: Level_1.1"));
	}

	[Fact]
	public void Menu_goes_back_once_to_MainMenu_where_the_first_persistent_objects_stay()
	{
		Open("MainMenu");
		GameManager first = GameManager.instance;
		// MenuButton is clicked twice but acts once.
		Run("click Level_1.1", "wait 3.5", "click FloatingMenuButton", "wait 0.6", "click MenuButton", "click MenuButton", "wait 1.1");
		Assert.Equal(1, Count("Clicked Back To Menu"));
		Assert.Contains("floatingMenuClose\nPlayOneShot: backToMenu", Output);
		Assert.Equal(0, Get<CanvasGroup>("FloatingMenu").alpha, 3);
		Assert.Equal(2, Count("Scene loaded: MainMenu"));
		// The GameManager from the first MainMenu survives the return, and the second MainMenu
		// leaves no duplicate GameCanvas, SoundManager or DevCanvas.
		Assert.Same(first, GameManager.instance);
		foreach (string name in new[] { "GameCanvas", "SoundManager", "DevCanvas" }) Assert.Single(EngineHost.Objects, o => o.name == name);
	}

	[Fact]
	public void Dev_panel_toggles_clears_prefs_and_loads_the_typed_build_index()
	{
		Open("MainMenu", "click DevToggle");
		Assert.Equal(1, Get<CanvasGroup>("DevCanvas").alpha);
		// A non-number typed into SceneInput logs an error and loads nothing; 2 then loads build
		// index 2, Level_1.2.
		Run("click DevToggle", "click ClearPrefs", "type SceneInput two", "click LoadScene", "type SceneInput 2", "click LoadScene");
		Assert.Equal(0, Get<CanvasGroup>("DevCanvas").alpha);
		Assert.Equal(0, PlayerPrefs.GetInt("Level_1.1"));
		Assert.Contains("Error: ", Output);
		Assert.Contains("Scene loaded: Level_1.2", Output);
	}

	[Fact]
	public void Dev_panel_is_gone_in_a_non_debug_build()
	{
		// isDebugBuild is a static shared by every test, so it is restored in finally even if
		// opening throws.
		Debug.isDebugBuild = false;
		try { Open("MainMenu"); }
		finally { Debug.isDebugBuild = true; }
		Assert.DoesNotContain(EngineHost.Objects, o => o.name == "DevCanvas");
	}

	[Fact]
	public void UI_helpers_fade_and_scale_on_pointer_play_back_and_scroll()
	{
		Open("MainMenu", "down Play", "wait 0.25");
		Assert.Equal(0.5f, Get<Graphic>("Play").color.a, 3);
		Near(new Vector3(0.9f, 0.9f, 0.9f), Find("Play").transform.localScale);
		// After Play the title stays shown for 0.4 s, then within 0.7 s more dims to half, shrinks
		// to 0.8 and fades its group; escape brings all three back within 1.5 s.
		Run("up Play", "click Play", "wait 0.4");
		Assert.Equal(1, Get<CanvasGroup>("Title").alpha, 3);
		Run("wait 0.7");
		Assert.Equal(0.5f, Get<Text>("Title").color.a, 3);
		Near(new Vector3(0.8f, 0.8f, 0.8f), Find("Title").transform.localScale);
		Assert.True(Get<CanvasGroup>("Title").alpha < 0.5f);
		Run("key escape", "wait 1.5");
		Assert.Equal(1, Get<Text>("Title").color.a, 3);
		Near(new Vector3(1, 1, 1), Find("Title").transform.localScale);
		Assert.Equal(1, Get<CanvasGroup>("Title").alpha, 3);
		// Scrolling LevelList halfway down fades Header out, and scrolling back to the top (1)
		// fades it in again.
		Run("scroll LevelList 0.5", "wait 1");
		Assert.True(Get<CanvasGroup>("Header").alpha < 0.1f);
		Run("scroll LevelList 1", "wait 1");
		Assert.True(Get<CanvasGroup>("Header").alpha > 0.9f);
	}
}
