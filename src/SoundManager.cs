using UnityEngine;

/// <summary>
/// Persistent singleton that plays the game's sound effects once each through its AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;

	AudioSource audioSource;

	// Indexed by steps left on the tile, minus one.
	public AudioClip[] sfxPlayerSteps = new AudioClip[3];
	public AudioClip sfxSuccess;
	public AudioClip sfxBackToMenu;
	public AudioClip sfxFloatingMenuOpen;
	public AudioClip sfxFloatingMenuClose;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if(instance != this)
		{
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
		audioSource = GetComponent<AudioSource>();
	}

	public void PlaySFX(AudioClip clip)
	{
		audioSource.PlayOneShot(clip);
	}

	public void PlayPlayerStepSFX(int index)
	{
		PlaySFX(sfxPlayerSteps[index]);
	}

	public void PlaySuccessSFX()
	{
		PlaySFX(sfxSuccess);
	}

	public void PlayBackToMenuSFX()
	{
		PlaySFX(sfxBackToMenu);
	}

	public void PlayFloatingMenuOpenSFX()
	{
		PlaySFX(sfxFloatingMenuOpen);
	}

	public void PlayFloatingMenuCloseSFX()
	{
		PlaySFX(sfxFloatingMenuClose);
	}
}
