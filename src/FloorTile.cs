/*
 * Tracks how many more times the player may step on a floor tile and shows the steps left through
 * the transparency of its child objects. Each entry plays a step sound and decrements counter.
 * When counter reaches zero, the tile is reported to LevelManager and PlayerFlipper, and leaving
 * it then turns on gravity so the tile falls.
 */
using System.Collections.Generic;
using UnityEngine;

public class FloorTile : MonoBehaviour
{
    PlayerFlipper playerFlipper;
    GameObject player;

    /// <summary>
    /// Steps left before the tile drops; step sounds and child fades only cover values 1 to 3.
    /// </summary>
    public int counter = 1;

    List<GameObject> children = new List<GameObject>();

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerFlipper = player.GetComponent<PlayerFlipper>();

		foreach (Transform child in transform)
		{
			children.Add(child.gameObject);
			Renderer childRenderer = child.gameObject.GetComponent<Renderer>();
			childRenderer.material.color = new Color(childRenderer.material.color.r, childRenderer.material.color.g, childRenderer.material.color.b, 0.2f);
		}
    }

    private void Start()
    {
		// Awake sets the children to alpha 0.2. After a half-second delay, a tile with counter 2
		// brightens its first child and a tile with counter 3 brightens two.
		if(counter > 1)
		{
			if(counter == 2)
			{				
				LeanTween.alpha(children[0], 1, 0.5f).setDelay(0.5f);
			}
			else if(counter == 3)
			{				
				LeanTween.alpha(children[0], 1, 0.5f).setDelay(0.5f);
				LeanTween.alpha(children[1], 1, 0.5f).setDelay(0.5f);

			}
		}
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Play Step SFX
            if (counter == 1 )
            {
                SoundManager.instance.PlayPlayerStepSFX(0);
            }
            else if ( counter == 2 )
            {
                SoundManager.instance.PlayPlayerStepSFX(1);
            }
            else if (counter == 3 )
            {
                SoundManager.instance.PlayPlayerStepSFX(2);
            }

			counter--;

            if (counter == 0)
            {
                LevelManager.instance.IncreaseCounter();
				// The position is rounded to whole units, so (2.0001, 0, 3.9998) is stored as (2,
				// 0, 4).
				playerFlipper.AddFallenTilePosition(new Vector3(Mathf.Round(transform.position.x), Mathf.Round(transform.position.y), Mathf.Round(transform.position.z)));
            }
			

        }

	}

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            
            // Trace for counter 3: the first exit fades children[1], the second fades children[0],
            // and the third exit drops the tile.
            if (counter == 0)
            {
                GetComponent<Rigidbody>().useGravity = true;
            }
            else if (counter == 1)
            {
				LeanTween.alpha(children[0], 0.1f, 0.25f);
            }
            else if (counter == 2)
            {
				LeanTween.alpha(children[1], 0.1f, 0.25f);
            }

        }
    }
		

    /// <summary>
    /// This Method will set rigidbody.useGravity to true
    /// It will cause tile to fall
    /// </summary>
    private void DropTile()
    {
        GetComponent<Rigidbody>().useGravity = true;
    }

}
