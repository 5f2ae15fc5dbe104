/*
 * Scales its object to 1.1 over 0.5 seconds when AnimateLevelItem is called.
 */
using UnityEngine;

public class LevelItemAnim : MonoBehaviour
{

	public void AnimateLevelItem()
	{
		LeanTween.scale(gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.5f);
	}
}
