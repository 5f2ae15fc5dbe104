/*
 * Opens level 1 and checks its board: the sound and spawn-animation components, three tiles named
 * by index along x, each tagged floortile with a DirectionLocker, and which ones carry the dark
 * colour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	[Fact]
	public void BuildBoard_lays_named_tagged_tiles_dark_where_the_cell_indices_sum_odd()
	{
		OpenLevel(1);
		GameObject board = Find("Board");
		Assert.True(board.GetComponent<AudioSource>() != null && board.GetComponent<ObjectSpawnAnimator>() != null);
		Transform[] tiles = board.transform.Cast<Transform>().ToArray();
		Assert.Equal(new[] { "Tile_00", "Tile_01", "Tile_02" }, tiles.Select(t => t.name));
		Assert.Equal(new float[] { 0, 1, 2 }, tiles.Select(t => t.position.x));
		Assert.All(tiles, t => Assert.True(t.tag == "floortile" && t.GetComponent<DirectionLocker>() != null));
		Color dark = Get<BoardManager>("BoardManager").tileDark.GetComponent<Renderer>().material.color;
		// The digits of Tile_00, Tile_01 and Tile_02 sum to 0, 1 and 2, so only the middle tile
		// matches the dark prefab's colour.
		Assert.Equal(new[] { false, true, false }, tiles.Select(t => t.GetComponent<Renderer>().material.color.Equals(dark)));
	}
}
