/*
 * Moves the player exactly one grid cell per input through coroutines: in a straight line through
 * MovePlayer, or in an arc when Update reads the axes. isMoving stays set for the whole coroutine,
 * so neither path starts a second move until the current one ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
	public Text tvPos;
	private Vector2 input;
	private bool isMoving = false;
	private Vector3 startPosition;
	private Vector3 endPosition;
	private float t;
	/// <summary>
	/// With moveSpeed 5, gridSize 1 and factor 1, t grows by 5 times deltaTime, so a move takes
	/// about 0.2 seconds.
	/// </summary>
	private float moveSpeed = 5f;
	private float gridSize = 1f;
	private float factor = 1f;

	public void Update()
	{
		if (!isMoving)
		{
			input = new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));

			// Only the dominant axis is kept; on a tie such as (0.5, 0.5), x is zeroed and the
			// move goes along z.
			if(Mathf.Abs(input.x) > Mathf.Abs(input.y))
			{
				input.y = 0f;
			}
			else
			{
				input.x = 0f;
			}
			if (input != Vector2.zero)
			{
				StartCoroutine(ParabolicMove(transform, input));
			}
		}
	}

	public void MovePlayer(Vector2 direction)
	{
		if(isMoving)
			return;

		if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
		{
			direction.y = 0f;
		}
		else
		{
			direction.x = 0f;
		}

		if (direction != Vector2.zero)
		{
			StartCoroutine(move(transform, direction));
		}
	}

	public IEnumerator move(Transform transform, Vector2 direction)
	{
		isMoving = true;
		startPosition = transform.position;
		t = 0;

		// Math.Sign turns any nonzero input into one cell: direction (0.3, 0) moves +1 on x, and y
		// input maps to z.
		endPosition = new Vector3(startPosition.x + System.Math.Sign(direction.x) * gridSize,
			startPosition.y, startPosition.z + System.Math.Sign(direction.y) * gridSize);

		while (t < 1f)
		{
			t += Time.deltaTime * (moveSpeed / gridSize) * factor;
			transform.position = Vector3.Lerp(startPosition, endPosition, t);

			yield return null;
		}

		transform.position = endPosition;

		tvPos.text = "" + transform.position;
		isMoving = false;
		yield return 0;
	}

	public IEnumerator ParabolicMove(Transform transform, Vector2 direction)
	{
		isMoving = true;
		startPosition = transform.position;
		t = 0;

		endPosition = new Vector3(startPosition.x + System.Math.Sign(direction.x) * gridSize,
			startPosition.y, startPosition.z + System.Math.Sign(direction.y) * gridSize);

		while (t < 1)
		{
			t += Time.deltaTime * (moveSpeed / gridSize) * factor;
			// The first half aims at height 1 above the target and the second half at height 0 from
			// height 1 above the start, so both reach height 0.5 halfway, giving an arc.
			if (t <= 0.5f)
			{
				transform.position = Vector3.Lerp(startPosition, new Vector3(endPosition.x, 1, endPosition.z), t);
			}
			else
			{
				transform.position = Vector3.Lerp(new Vector3(startPosition.x, 1, startPosition.z), new Vector3(endPosition.x, 0, endPosition.z), t);
			}
			yield return null;
		}

		// The arc's last lerp ends at height 0, and this assignment then puts the player on
		// endPosition, which keeps the starting height.
		transform.position = endPosition;

		tvPos.text = "" + transform.position;
		isMoving = false;

		yield return 0;
	}
}
