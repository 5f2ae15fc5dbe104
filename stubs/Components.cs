// Stand-in for the Unity engine: the built-in components the game uses. Nothing is drawn or heard;
// a one-shot sound prints a line naming its clip.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class CanvasGroup : Behaviour
{
	public float alpha = 1;
	public bool interactable = true, blocksRaycasts = true;
}

public class Material
{
	public Color color = Color.white;
	public override string ToString() => color.ToString();
}

public class Renderer : Behaviour
{
	public Material material = new Material();
}

public class MeshRenderer : Renderer { }

public class Collider : Behaviour
{
	public bool isTrigger;
}

public class BoxCollider : Collider
{
	public Vector3 center;
	public Vector3 size = new Vector3(1, 1, 1);
}

public class Rigidbody : Component
{
	public bool useGravity = true;
	internal Vector3 velocity;
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
	public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot: " + clip?.name);
}

public class Animator : Behaviour
{
	public Dictionary<string, bool> bools = new Dictionary<string, bool>();
	public void SetBool(string name, bool value) => bools[name] = value;
}
