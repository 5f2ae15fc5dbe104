/*
 * Moves the player one unit along x or z per key press or swipe with an easing lerp, and exposes
 * justJumped for the jump animation. A new target is taken only while the player rests at endPos,
 * and a new hop starts only once perc has reached 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBounce : MonoBehaviour
{
	public Text tvCounter;

	/// <summary>
	/// When false AllowsSwipingAndPanning Flag
	/// </summary>
	[HideInInspector]
	public bool firstInput;

	public bool justJumped;

	SwipeDetector swipeDetector;

	/// <summary>
	/// Starts at 1 so the first input is accepted; it is snapped to 1 once progress passes 0.8.
	/// </summary>
	float perc = 1.0f;
	float currentLerpTime;
	Vector3 startPos;
	Vector3 endPos;

	/// <summary>
	/// Percent of animation completed
	/// </summary>
	/// <value>The percent.</value>
	public float Percent  { get { return perc; } }

	// Use this for initialization
	void Start ()
	{
		swipeDetector = GetComponent<SwipeDetector>();
	}


	// Update is called once per frame
	void Update ()
	{
		if(Input.GetButtonDown("up") || Input.GetButtonDown("down") || Input.GetButtonDown("left") || Input.GetButtonDown("right") || swipeDetector.IsSwipingUp || swipeDetector.IsSwipingDown || swipeDetector.IsSwipingLeft || swipeDetector.IsSwipingRight)
		{
			if(perc >= 1)
			{
				currentLerpTime = 0f;
				firstInput = true;
				justJumped = true;
			}
		}
		
		// startPos is the current position each frame, so Lerp covers a growing share of the
		// remaining gap and lands on endPos once perc reaches 1.
		startPos = gameObject.transform.position;


		// A key press or a swipe sets a new target only while the player rests at endPos.
		if ((Input.GetButtonDown ("right") || swipeDetector.IsSwipingRight) && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x + 1, transform.position.y, transform.position.z);
		}
		

		if ((Input.GetButtonDown ("left") || swipeDetector.IsSwipingLeft) && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x - 1, transform.position.y, transform.position.z);
		}
		

		if ((Input.GetButtonDown ("up") || swipeDetector.IsSwipingUp) && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z + 1);
		}
		

		if ((Input.GetButtonDown ("down") || swipeDetector.IsSwipingDown) && gameObject.transform.position == endPos) {
			endPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 1);
		}
		

		if(firstInput)
		{
			// At 60 frames per second this adds about 0.05 per frame, so perc passes 0.8 after
			// roughly 17 frames.
			currentLerpTime += Time.deltaTime * 3f;

			perc = currentLerpTime;
            gameObject.transform.position = Vector3.Lerp(startPos, endPos, perc);

			if(perc > 0.8)
			{
				perc = 1;
			}

			// Mathf.Round gives 1 for values above 0.5, so justJumped and the swipe flags clear
			// about halfway through the hop, before new input is accepted at 1.
			if(Mathf.Round(perc) == 1)
			{
				justJumped = false;
				swipeDetector.isSwipingLeft = false;
				swipeDetector.isSwipingRight = false;
				swipeDetector.isSwipingDown = false;
				swipeDetector.isSwipingUp = false;
			}
		}
	}
}
