/*
 * Locks each level button whose name has no PlayerPrefs unlock entry, after first marking
 * Level_1.1 unlocked on every Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserDataManager : MonoBehaviour {

    public GameObject levelListParent;
    public Button[] levelButons;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("Level_1.1",1);

        levelButons = levelListParent.GetComponentsInChildren<Button>();
        BindPrefsData();
	}

	

    void BindPrefsData()
    {
        foreach(Button button in levelButons)
        {
            
            // A missing key returns 0, so a button stays usable only if its name was saved by
            // GameManager.UnlockLevel; a locked button is disabled and its label reads Locked.
            if (PlayerPrefs.GetInt(button.name, 0) == 0)
            {
                button.enabled = false;
                Text tvLockedText = button.GetComponentInChildren<Text>();
                tvLockedText.text = "Locked";
                tvLockedText.fontSize = 45;
            }
        } 
    }
}
