/*
 * Gives menu UI events simple entry points: three methods play an assigned clip through
 * SoundManager, and one records on GameManager whether play was clicked.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public AudioClip sfxBackPress;
    public AudioClip sfxPressStart;
    public AudioClip sfxLevelSelect;

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    public void PlayBackpressSFX()
    {
        SoundManager.instance.PlaySFX(sfxBackPress);
    }

    /// <summary>
    /// SceneLoader reads this flag before acting on the Escape key.
    /// </summary>
    public void SetPlayClicked(bool isClicked)
	{
		GameManager.instance.isPlayClicked = isClicked;
	}

    public void PlayPressStartSFX()
    {
        SoundManager.instance.PlaySFX(sfxPressStart);
    }

    public void PlaySelectLevelSFX()
    {
        SoundManager.instance.PlaySFX(sfxLevelSelect);
    }
}
