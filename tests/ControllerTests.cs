/*
 * Drives the Controllers scene with keys, swipes and button clicks, and checks from positions, the
 * position text and the Animator's bools how the Bouncer, Mover and Model move frame by frame.
 */
using UnityEngine;
using Xunit;

public class ControllerTests : GameTest
{
	[Fact]
	public void Bouncer_hops_one_unit_easing_in_once_a_swipe()
	{
		Open("Controllers", "key right");
		float first = Find("Bouncer").transform.position.x;
		Run("wait 0.02");
		// A positive x on the key's own frame shows the hop starts at once, and a second frame
		// that adds more than the first shows the step growing, easing in.
		Assert.True(first > 0 && Find("Bouncer").transform.position.x - first > first);
		// A key pressed mid-hop sets no target off the grid.
		Run("key left", "wait 0.5");
		Near(new Vector3(1, 0, 0), Find("Bouncer").transform.position);
		Run("swipe right", "wait 1");
		Near(new Vector3(2, 0, 0), Find("Bouncer").transform.position);
	}

	[Fact]
	public void Jump_bool_follows_the_hop()
	{
		Open("Controllers", "key right");
		// The Jump bool is already true on the frame the key is pressed.
		Assert.True(Get<Animator>("Model").bools["Jump"]);
		Run("wait 0.5");
		// Half a second later the hop has landed and the bool is cleared.
		Assert.False(Get<Animator>("Model").bools["Jump"]);
	}

	[Fact]
	public void Mover_arcs_one_cell_by_key_and_slides_one_by_the_button_one_move_at_a_time()
	{
		Open("Controllers", "key up", "wait 0.02");
		Transform mover = Find("Mover").transform;
		Assert.True(mover.position.y > 0);
		// The arc rises and falls by 1/12 a frame, with no jump at the top.
		for (float last = mover.position.y, i = 0; i < 9; i++, last = mover.position.y)
		{
			Run("wait 0.017");
			// Each 0.017 s wait is about one frame at the stub's fixed 1/60 s step, so 0.1 bounds
			// a single frame's change in height.
			Assert.True(System.Math.Abs(mover.position.y - last) < 0.1f, last + " to " + mover.position.y);
		}
		Run("key right", "wait 0.3");
		Near(new Vector3(0, 0, 4), mover.position);
		Assert.Equal("(0.0, 0.0, 4.0)", Get<UnityEngine.UI.Text>("PositionText").text);
		Run("click MoveButton", "wait 0.1");
		// 0.1 s into the button's slide the height is exactly 0: the slide stays on the ground,
		// unlike the key's arc.
		Assert.Equal(0, mover.position.y);
		// Two clicks yet x ends at 1, so the click made 0.1 s into the first slide adds no second
		// move.
		Run("click MoveButton", "wait 0.2");
		Near(new Vector3(1, 0, 4), mover.position);
	}
}
