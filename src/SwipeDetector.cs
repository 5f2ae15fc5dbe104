using UnityEngine;

/// <summary>
/// Turns a drag of mouse button 0 (touches arrive as the mouse on phones) into one swipe flag, by its
/// dominant axis. The flag stays set until whoever acts on the swipe clears it.
/// </summary>
public class SwipeDetector : MonoBehaviour
{
	public float minSwipeDistance = 50f;

	public bool isSwipingLeft;
	public bool isSwipingRight;
	public bool isSwipingUp;
	public bool isSwipingDown;

	Vector3 pressPos;

	public bool IsSwipingLeft { get { return isSwipingLeft; } }
	public bool IsSwipingRight { get { return isSwipingRight; } }
	public bool IsSwipingUp { get { return isSwipingUp; } }
	public bool IsSwipingDown { get { return isSwipingDown; } }

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			pressPos = Input.mousePosition;
		}

		if (Input.GetMouseButtonUp(0))
		{
			Vector3 swipe = Input.mousePosition - pressPos;
			if (swipe.magnitude < minSwipeDistance)
				return;

			if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))
			{
				isSwipingRight = swipe.x > 0;
				isSwipingLeft = swipe.x < 0;
			}
			else
			{
				isSwipingUp = swipe.y > 0;
				isSwipingDown = swipe.y < 0;
			}
		}
	}
}
