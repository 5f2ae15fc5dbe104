/*
 * When the player enters this tile's trigger, copies the tile's four lock flags into the player's
 * PlayerFlipper, so the tile under the player decides which directions are blocked.
 */
using UnityEngine;

public class DirectionLocker : MonoBehaviour
{
    public bool isLeftLocked;
    public bool isRightLocked;
    public bool isUpLocked;
    public bool isDownLocked;

    PlayerFlipper playerFlipper;

    private void Awake()
    {
        playerFlipper = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerFlipper>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(playerFlipper != null && other.tag == "Player")
        {
            playerFlipper.isLeftLocked = isLeftLocked;
            playerFlipper.isRightLocked = isRightLocked;
            playerFlipper.isDownLocked = isDownLocked;
            playerFlipper.isUpLocked = isUpLocked;
        }
    }
}
