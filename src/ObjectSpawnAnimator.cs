/*
 * Plays the level intro. Awake drops the player one unit below its start point at 0.9 scale. Start
 * tweens it up with a small dip and back to full size over one second, and then StartLevel enables
 * its collider and input and reveals the light ray.
 */
using UnityEngine;

public class ObjectSpawnAnimator : MonoBehaviour
{
    GameObject player;
    AudioSource audioSource;
    public GameObject LightRay;
    Vector3 playerStartPos;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        playerStartPos = player.transform.position;
        player.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        // The start position is captured before this one-unit drop so the tweens can return to it.
        player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y - 1, player.transform.position.z);

    }

    // Use this for initialization
    void Start()
    {

        LightRay.SetActive(false);
        audioSource = GetComponent<AudioSource>();
        LeanTween.moveY(player, playerStartPos.y - 0.1f, 0.5f);
        LeanTween.moveY(player, playerStartPos.y, 0.5f).setDelay(0.5f);
        LeanTween.scale(player, new Vector3(1f, 1f, 1f), 0.5f).setDelay(0.5f);

        // The one-second delay matches the two chained half-second tweens.
        Invoke("StartLevel", 1.0f);
    }

    void StartLevel()
    {
        Debug.Log("Level Started");
        player.GetComponent<BoxCollider>().enabled = true;
        player.GetComponent<PlayerFlipper>().input = true;
        GameManager.instance.isGameOver = false;
        LightRay.SetActive(true);
        LeanTween.scale(LightRay, new Vector3(0.6f, 0.0f, 0.6f), 0.5f);
        LeanTween.scale(LightRay, new Vector3(0.6f, 1.2f, 0.6f), 0.5f).setDelay(0.5f);
    }

}
