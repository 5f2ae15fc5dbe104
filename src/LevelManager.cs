/*
 * Counts fallen floor tiles against the number of floortile-tagged objects found at Start, and
 * sets isTargetAchieved once every tile has been reported through IncreaseCounter.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

    public static LevelManager instance = null;
	int targetObjectCount;
	[HideInInspector]
	public bool  isTargetAchieved;
	int currentCount;
	

    
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

	// Use this for initialization
	void Start () {

		targetObjectCount = GameObject.FindGameObjectsWithTag("floortile").Length;
		Debug.Log("Target Obj Count: "+targetObjectCount);

    }
	
	// Update is called once per frame
	void Update () {
		
	}

	public void IncreaseCounter()
	{
		currentCount++;
		Debug.Log("Counter: "+currentCount);
		// The check uses equality rather than greater-or-equal, so the flag is set on the exact
		// count; with 12 tiles, the twelfth call sets it.
		if(currentCount == targetObjectCount)
		{
			Debug.Log("Achived: "+currentCount);
			isTargetAchieved = true;
		}
	}
}
