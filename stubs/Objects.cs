// Stand-in for the Unity engine: objects, components, the frame loop and the host's calls into it.
// It does plainly what the game's scripts need of the engine; it renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal bool destroyed;
	public virtual string name { get; set; }

	public static bool operator ==(Object a, Object b) => Alive(a) ? (object)a == b : !Alive(b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	static bool Alive(Object o) => (object)o != null && !o.destroyed;

	public static void Destroy(Object o)
	{
		// The object counts as null at once, unlike Unity, which destroys it after the current
		// frame's updates.
		o.destroyed = true;
		if (o is GameObject g)
		{
			foreach (Component c in g.components) c.destroyed = true;
			foreach (GameObject child in g.children) Destroy(child);
		}
	}

	/// <summary>
	/// Only a GameObject may be passed; a component throws InvalidCastException, whereas Unity
	/// accepts one.
	/// </summary>
	public static void DontDestroyOnLoad(Object o) => ((GameObject)o).keep = true;

	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
	{
		GameObject source = original as GameObject;
		// Only GameObjects are copied, and their Awake runs at the next frame, unlike Unity's
		// Instantiate, which calls Awake immediately.
		GameObject copy = Clone(source, position - source.transform.position);
		copy.transform.rotation = rotation;
		return copy as T;
	}

	// Fresh component instances (their field initialisers run), public fields copied, own materials.
	static GameObject Clone(GameObject source, Vector3 offset)
	{
		GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
		foreach (Component c in source.components)
		{
			Component n = c.GetType() == typeof(Transform) ? copy.transform : copy.Add(c.GetType());
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(n, f.GetValue(c));
			if (n is Renderer r) r.material = new Material { color = r.material.color };
		}
		copy.transform.position += offset;
		foreach (GameObject child in source.children) Clone(child, offset).transform.SetParent(copy.transform);
		return copy;
	}
}

public class GameObject : Object
{
	public string tag = "Untagged";
	public Transform transform;
	internal bool active = true, keep;
	internal GameObject parent;
	internal List<GameObject> children = new List<GameObject>();
	internal List<Component> components = new List<Component>();

	public GameObject(string name = "New Game Object")
	{
		this.name = name;
		Add(typeof(Transform));
		EngineHost.objects.Add(this);
	}

	public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);
	/// <summary>
	/// No OnEnable or OnDisable is sent, unlike Unity.
	/// </summary>
	public void SetActive(bool value) => active = value;

	// A RectTransform takes the place of the Transform, as on Unity's UI objects.
	internal Component Add(Type type)
	{
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		if (c is Transform t) { components.Remove(transform); transform = t; }
		components.Add(c);
		return c;
	}

	public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	public T[] GetComponents<T>() => components.OfType<T>().ToArray();
	public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
	public T[] GetComponentsInChildren<T>() =>
		activeInHierarchy ? GetComponents<T>().Concat(children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray() : new T[0];

	internal static IEnumerable<GameObject> Active => EngineHost.objects.Where(o => !o.destroyed && o.activeInHierarchy);
	/// <summary>
	/// Names are matched whole; Unity also accepts slash-separated paths.
	/// </summary>
	public static GameObject Find(string name) => Active.FirstOrDefault(o => o.name == name);
	/// <summary>
	/// Any tag string is accepted; Unity throws for an undefined tag.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) => Active.FirstOrDefault(o => o.tag == tag);
	public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(o => o.tag == tag).ToArray();
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	internal bool awoken, started;

	public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, Time.time + time, methodName));

	public void StartCoroutine(IEnumerator routine)
	{
		// Yielded values are ignored, so any yield, WaitForSeconds included, waits one frame.
		if (routine.MoveNext()) EngineHost.routines.Add((this, routine));
	}
}

public class Transform : Component, IEnumerable
{
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Quaternion rotation = Quaternion.identity;

	public Transform parent => gameObject.parent?.transform;

	public void SetParent(Transform newParent)
	{
		// Positions stay world-space and a parent's moves do not carry its children; a null parent
		// throws, whereas Unity allows it.
		gameObject.parent?.children.Remove(gameObject);
		gameObject.parent = newParent.gameObject;
		newParent.gameObject.children.Add(gameObject);
	}

	public IEnumerator GetEnumerator() => gameObject.children.Select(c => c.transform).ToList().GetEnumerator();

	public void RotateAround(Vector3 point, Vector3 axis, float angle)
	{
		Quaternion turn = Quaternion.AngleAxis(angle, axis);
		position = point + turn * (position - point);
		rotation = turn * rotation;
	}
}

public class RectTransform : Transform { }

// The host's side: one frame at a time, in Unity's order, and a fresh world.
internal static class EngineHost
{
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<(MonoBehaviour owner, float due, string method)> invokes = new List<(MonoBehaviour, float, string)>();
	internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
	static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	const float Epsilon = 0.0001f;

	internal static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

	internal static void Reset()
	{
		foreach (GameObject o in objects.ToList()) Object.Destroy(o);
		objects.Clear();
		invokes.Clear();
		routines.Clear();
		touching.Clear();
		Time.frameCount = 0;
		Input.NextFrame();
		Input.NextFrame();
		UnityEngine.SceneManagement.SceneManager.Reset();
	}

	internal static void Frame()
	{
		Time.frameCount++;
		Input.NextFrame();
		UnityEngine.SceneManagement.SceneManager.LoadPending();
		foreach (MonoBehaviour m in Behaviours()) if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
		foreach (MonoBehaviour m in Behaviours()) if (m.enabled && !m.started) { m.started = true; Call(m, "Start"); }
		foreach (MonoBehaviour m in Behaviours()) if (m.enabled && m.started) Call(m, "Update");
		foreach (var i in invokes.ToList())
			if (Due(i.due, 0)) { invokes.Remove(i); Call(i.owner, i.method); }
		foreach (var r in routines.ToList())
			if (!Live(r.owner) || !r.routine.MoveNext()) routines.Remove(r);
		// Physics runs after Update here; Unity steps physics and trigger messages before Update.
		Physics();
		objects.RemoveAll(o => o.destroyed);
	}

	internal static bool Due(float since, float delay) => Time.time - since > delay - Epsilon;

	static bool Live(MonoBehaviour m) => m != null && m.gameObject.activeInHierarchy;

	static IEnumerable<MonoBehaviour> Behaviours() =>
		objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList().Where(Live);

	static IEnumerable<T> Live<T>() => GameObject.Active.SelectMany(o => o.GetComponents<T>());

	static void Call(MonoBehaviour m, string name, params object[] args)
	{
		if (!Live(m)) return;
		(Type, string) key = (m.GetType(), name);
		if (!methods.TryGetValue(key, out MethodInfo method))
			methods[key] = method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try { method?.Invoke(m, args); }
		catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
	}

	// Gravity, then trigger enter and exit for boxes that begin or stop overlapping.
	static void Physics()
	{
		foreach (Rigidbody body in Live<Rigidbody>().Where(b => b.useGravity).ToList())
		{
			body.velocity.y -= 9.81f * Time.deltaTime;
			body.transform.position += body.velocity * Time.deltaTime;
		}
		List<BoxCollider> boxes = Live<BoxCollider>().Where(b => b.enabled).ToList();
		HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
		for (int i = 0; i < boxes.Count; i++)
			for (int j = i + 1; j < boxes.Count; j++)
				if ((boxes[i].isTrigger || boxes[j].isTrigger) && Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
		foreach (var pair in now.Except(touching).ToList()) Send(pair, "OnTriggerEnter");
		foreach (var pair in touching.Except(now).ToList()) Send(pair, "OnTriggerExit");
		touching = now;
	}

	static bool Overlap(BoxCollider a, BoxCollider b)
	{
		Vector3 distance = a.transform.position + a.center - b.transform.position - b.center;
		Vector3 reach = (Vector3.Scale(a.size, a.transform.localScale) + Vector3.Scale(b.size, b.transform.localScale)) * 0.5f;
		return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z;
	}

	static void Send((BoxCollider a, BoxCollider b) pair, string message)
	{
		foreach (MonoBehaviour m in pair.a.gameObject.GetComponents<MonoBehaviour>()) Call(m, message, pair.b);
		foreach (MonoBehaviour m in pair.b.gameObject.GetComponents<MonoBehaviour>()) Call(m, message, pair.a);
	}
}
