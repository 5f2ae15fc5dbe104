using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Flips the cube one cell per arrow press or swipe, rotating it 90 degrees about its bottom edge, then
/// snaps it to the grid. Locked directions and cells whose tile has fallen are refused.
/// </summary>
public class PlayerFlipper : MonoBehaviour
{
	/// <summary>
	/// Set by ObjectSpawnAnimator when the level starts, cleared by GameManager at the finish.
	/// </summary>
	[HideInInspector]
	public bool input;

	// Copied from the tile underfoot by DirectionLocker.
	public bool isLeftLocked;
	public bool isRightLocked;
	public bool isUpLocked;
	public bool isDownLocked;

	public float flipDuration = 0.2f;

	SwipeDetector swipeDetector;
	bool isFlipping;
	List<Vector3> fallenTilePositions = new List<Vector3>();

	// Use this for initialization
	void Start ()
	{
		swipeDetector = GetComponent<SwipeDetector>();
	}

	// Update is called once per frame
	void Update ()
	{
		if (input && !isFlipping)
		{
			if (Input.GetButtonDown("right") || swipeDetector.IsSwipingRight)
				Flip(Vector3.right, isRightLocked);
			else if (Input.GetButtonDown("left") || swipeDetector.IsSwipingLeft)
				Flip(Vector3.left, isLeftLocked);
			else if (Input.GetButtonDown("up") || swipeDetector.IsSwipingUp)
				Flip(Vector3.forward, isUpLocked);
			else if (Input.GetButtonDown("down") || swipeDetector.IsSwipingDown)
				Flip(Vector3.back, isDownLocked);
		}

		// A swipe is used at once or dropped, like a key press, so one swipe gives at most one flip.
		swipeDetector.isSwipingLeft = false;
		swipeDetector.isSwipingRight = false;
		swipeDetector.isSwipingUp = false;
		swipeDetector.isSwipingDown = false;
	}

	/// <summary>
	/// Called by FloorTile when its steps run out, with its rounded position. Only x and z are compared.
	/// </summary>
	public void AddFallenTilePosition(Vector3 position)
	{
		fallenTilePositions.Add(position);
	}

	void Flip(Vector3 direction, bool isLocked)
	{
		Vector3 target = new Vector3(Mathf.Round(transform.position.x + direction.x), transform.position.y, Mathf.Round(transform.position.z + direction.z));

		if (isLocked || fallenTilePositions.Exists(p => p.x == target.x && p.z == target.z))
			return;

		StartCoroutine(FlipTo(target, direction));
	}

	IEnumerator FlipTo(Vector3 target, Vector3 direction)
	{
		isFlipping = true;

		// The bottom edge on the side of the move, and the axis along it.
		Vector3 pivot = transform.position + (direction + Vector3.down) * 0.5f;
		Vector3 axis = new Vector3(direction.z, 0, -direction.x);
		float angle = 0;

		while (angle < 90f)
		{
			float step = Mathf.Min(90f * Time.deltaTime / flipDuration, 90f - angle);
			transform.RotateAround(pivot, axis, step);
			angle += step;
			yield return null;
		}

		transform.position = target;
		isFlipping = false;
	}
}
