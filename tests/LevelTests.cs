/*
 * Opens levels through the MainMenu dev panel and plays them with keys and swipes, checking the
 * player's start-up rise, each flip, the flips that are refused, tile sounds, the step counter,
 * markers, falling tiles and the finish. Results are read both from object state and from the
 * console lines the game and the stubs write, so the order of those lines matters in several
 * assertions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void Level_starts_with_the_player_rising_then_input_on_after_a_second()
	{
		Open("MainMenu", "type SceneInput 1", "click LoadScene");
		Transform player = Find("Player").transform;
		Near(new Vector3(0, 0, 0), player.position);
		Near(new Vector3(0.9f, 0.9f, 0.9f), player.localScale);
		Assert.False(Get<PlayerFlipper>("Player").input);
		// One second covers the start-up rise; only after it do the collider, input and LightRay
		// come on.
		Run("wait 1");
		Assert.Contains("Level Started", Output);
		Near(new Vector3(0, 1, 0), player.position);
		Near(new Vector3(1, 1, 1), player.localScale);
		Assert.True(Get<BoxCollider>("Player").enabled && Get<PlayerFlipper>("Player").input && Find("LightRay").activeInHierarchy);
	}

	[Fact]
	public void Key_or_swipe_flips_the_cube_one_cell_about_its_bottom_edge()
	{
		OpenLevel(1);
		Transform player = Find("Player").transform;
		Run("key right", "wait 0.1");
		// 0.1 s into a flip the cube is past x 0.2 and above y 1, since it rotates over its bottom
		// edge rather than sliding.
		Assert.True(player.position.x > 0.2f && player.position.y > 1.1f);
		Run("wait 0.2");
		Near(new Vector3(1, 1, 0), player.position);
		// A quarter turn to the right carries the cube's right face to the bottom, so its local
		// right axis now points down.
		Near(Vector3.down, player.rotation * Vector3.right);
		Run("swipe right", "wait 0.3");
		Near(new Vector3(2, 1, 0), player.position);
	}

	[Fact]
	public void Flips_are_refused_before_the_start_where_locked_and_onto_fallen_cells()
	{
		// The key right at 0.5 s comes before input is on, and the key left at 1.1 s is refused at
		// the start tile, so the player is still at x 0.
		Open("MainMenu", "type SceneInput 1", "click LoadScene", "wait 0.5", "key right", "wait 0.6", "key left", "wait 0.3");
		Transform player = Find("Player").transform;
		Near(new Vector3(0, 1, 0), player.position);
		// Moving right succeeds, but the way back left is refused because Tile_00 falls once the
		// player leaves it.
		Run("key right", "wait 0.3", "key left", "wait 0.3");
		Near(new Vector3(1, 1, 0), player.position);
	}

	[Fact]
	public void Tiles_sound_their_steps_count_show_markers_and_fall_once_left()
	{
		OpenLevel(2);
		// Arriving on the level's first tile already plays step1 and shows a count of 1.
		Assert.Contains("PlayOneShot: step1\nCounter: 1\n", Output);
		Renderer marker = Marker("Tile_01");
		Assert.Equal(1, marker.material.color.a, 3);
		Assert.Equal(0.2f, Marker("Tile_00").material.color.a, 3);
		Run("key right", "wait 0.3");
		Assert.Contains("PlayOneShot: step2", Output);
		Assert.True(Find("Tile_00").transform.position.y < 0);
		Run("key up", "wait 0.5");
		// Tile_01 needs a second visit, so after the first it keeps gravity off and only dims its
		// marker to 0.1.
		Assert.Equal(0.1f, marker.material.color.a, 3);
		Assert.False(Get<Rigidbody>("Tile_01").useGravity);
	}

	static Renderer Marker(string tile) => Find(tile).transform.Cast<Transform>().First().GetComponent<Renderer>();

	[Fact]
	public void Finish_after_every_tile_unlocks_and_fades_to_the_next_level()
	{
		OpenLevel(1);
		Run("key right", "wait 0.3", "key right", "wait 0.3", "key right", "wait 0.3");
		Assert.Contains("Achived: 3\nPlayOneShot: success", Output);
		Assert.False(Get<PlayerFlipper>("Player").input);
		Assert.True(Get<UnityEngine.UI.Text>("Message").color.a > 0);
		// Two seconds after the finish the next level's unlock is saved as 1, and one more second
		// brings the load of that level.
		Run("wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("Level_1.2"));
		Run("wait 1");
		Assert.Contains("Scene loaded: Level_1.2", Output);
	}

	[Fact]
	public void Last_level_needs_the_second_visit_then_shows_the_game_over_panel()
	{
		OpenLevel(2);
		// Right then up visits Tile_01 once, which is not enough to finish.
		Run("key right", "wait 0.3", "key up", "wait 0.3");
		Assert.DoesNotContain("success", Output);
		// Down returns to Tile_01 for its second visit and up leaves it again, which completes the
		// level and, as the last one, ends the game.
		Run("key down", "wait 0.3", "key up", "wait 3");
		Assert.Contains("Achived: 2\nPlayOneShot: success\nGame Ended", Output);
		Assert.False(Get<MeshRenderer>("Player").enabled);
		Assert.Equal(1, Get<CanvasGroup>("GameOverPanel").alpha, 3);
		Run("click HomeButton", "wait 1.1");
		// One load of MainMenu at the start and one from HomeButton.
		Assert.Equal(2, Count("Scene loaded: MainMenu"));
		Assert.False(Find("GameOverPanel").activeInHierarchy);
	}
}
