/*
 * Each frame, copies the player's PlayerBounce.justJumped flag into this Animator's Jump bool, so
 * the jump clip plays during each hop.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	Animator anim;
	public GameObject thePlayer;
	
	void Start()
	{
		anim = gameObject.GetComponent<Animator>();
	}

	void Update()
	{
		PlayerBounce playerBounce = thePlayer.GetComponent<PlayerBounce>();
		if (playerBounce.justJumped)
		{
			anim.SetBool("Jump", true);
		}
		else
		{
			anim.SetBool("Jump", false);
		}
	}
}
