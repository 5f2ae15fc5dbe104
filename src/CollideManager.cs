using UnityEngine;

public class CollideManager : MonoBehaviour {

	public LevelManager levelManager;

	// Use this for initialization
	void Start () {

		levelManager = GameObject.FindGameObjectWithTag("levelmanager").GetComponent<LevelManager>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The finish only ends the level once every floor tile has fallen.
	/// </summary>
	void OnTriggerEnter (Collider other) {

		if(other.tag == "finish" && levelManager.isTargetAchieved)	{
			GameManager.instance.Finish();
		}
	}

}
