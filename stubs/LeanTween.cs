// Replacement for the LeanTween asset: each tween moves a value linearly, frame by frame, from what it is
// when the tween's delay ends to the target. The tweens live on one persistent object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
	internal GameObject target;
	internal float start, delay, time;
	internal Func<Action<float>> begin;
	internal Action<float> apply;
	internal Action onComplete;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public class LeanTween : MonoBehaviour
{
	static LeanTween instance;
	List<LTDescr> tweens = new List<LTDescr>();

	public static void init(int maxSimultaneousTweens)
	{
		// maxSimultaneousTweens is ignored here; LeanTween uses it to size its tween pool.
		if (instance != null) return;
		GameObject holder = new GameObject("~LeanTween");
		DontDestroyOnLoad(holder);
		instance = holder.AddComponent<LeanTween>();
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToList())
		{
			if (tween.target == null) tweens.Remove(tween);
			else if (EngineHost.Due(tween.start, tween.delay))
			{
				tween.apply = tween.apply ?? tween.begin();
				float t = tween.time > 0 ? (Time.time - tween.start - tween.delay) / tween.time : 1;
				tween.apply(Mathf.Clamp01(t));
				if (!EngineHost.Due(tween.start, tween.delay + tween.time)) continue;
				tweens.Remove(tween);
				tween.onComplete?.Invoke();
			}
		}
	}

	static LTDescr Add(GameObject target, float time, Func<Action<float>> begin)
	{
		init(0);
		LTDescr tween = new LTDescr { target = target, start = Time.time, time = time, begin = begin };
		instance.tweens.Add(tween);
		return tween;
	}

	static Action<float> Between(float from, float to, Action<float> set) => t => set(from + (to - from) * t);

	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		Material material = gameObject.GetComponent<Renderer>().material;
		return Add(gameObject, time, () => Between(material.color.a, to, a => material.color.a = a));
	}

	public static LTDescr alpha(RectTransform rectTransform, float to, float time)
	{
		Graphic graphic = rectTransform.GetComponent<Graphic>();
		return Add(rectTransform.gameObject, time, () => Between(graphic.color.a, to, a => graphic.color.a = a));
	}

	public static LTDescr alphaText(RectTransform rectTransform, float to, float time) => alpha(rectTransform, to, time);

	public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time) =>
		Add(canvasGroup.gameObject, time, () => Between(canvasGroup.alpha, to, a => canvasGroup.alpha = a));

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform transform = gameObject.transform;
		return Add(gameObject, time, () => { Vector3 from = transform.localScale; return t => transform.localScale = Vector3.Lerp(from, to, t); });
	}

	public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time) => scale(rectTransform.gameObject, to, time);

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		return Add(gameObject, time, () => Between(transform.position.y, to, y => transform.position.y = y));
	}

	// Turns the z angle by `to` degrees.
	public static LTDescr rotate(RectTransform rectTransform, float to, float time) =>
		Add(rectTransform.gameObject, time, () => { Quaternion from = rectTransform.rotation; return t => rectTransform.rotation = Quaternion.AngleAxis(to * t, Vector3.forward) * from; });

	// Null asks whether any tween is running.
	public static bool isTweening(GameObject gameObject) =>
		instance != null && instance.tweens.Any(t => t.target != null && (gameObject == null || t.target == gameObject));

	public static void cancelAll()
	{
		if (instance != null) instance.tweens.Clear();
	}
}
