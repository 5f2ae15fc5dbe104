// Replacement for the fade asset's Initiate: a fader kept across the load fades out over 1/multiplier
// seconds, loads the scene and fades back in; areWeFading holds while it is there.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Initiate
{
	static GameObject fader;

	public static bool areWeFading => fader != null;

	public static void Fade(string scene, Color col, float multiplier)
	{
		if (areWeFading) return;
		fader = new GameObject("Fader");
		Object.DontDestroyOnLoad(fader);
		Fader fade = fader.AddComponent<Fader>();
		fade.scene = scene;
		fade.color = col;
		fade.duration = 1 / multiplier;
		fade.start = Time.time;
	}
}

class Fader : MonoBehaviour
{
	public string scene;
	public Color color;
	public float duration, start;
	bool loaded;

	void Update()
	{
		float part = (Time.time - start) / duration;
		color.a = part < 1 ? part : Mathf.Clamp01(2 - part);
		if (!loaded && EngineHost.Due(start, duration)) { loaded = true; SceneManager.LoadScene(scene); }
		if (EngineHost.Due(start, 2 * duration)) Destroy(gameObject);
	}
}
