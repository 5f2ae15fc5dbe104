// Stand-in for the Unity engine: the build's scenes, registered by the host with the code that builds each.
// A load happens at the start of the next frame and destroys every object outside a DontDestroyOnLoad root.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement;

public struct Scene
{
	public string name;
	public int buildIndex;
}

public static class SceneManager
{
	static List<(string path, Action build)> build = new List<(string, Action)>();
	static Dictionary<string, Action> others = new Dictionary<string, Action>();
	static Scene active;
	static string pending;

	internal static void AddToBuild(string path, Action builder) => build.Add((path, builder));
	internal static void Add(string name, Action builder) => others[name] = builder;
	internal static void Reset() { build.Clear(); others.Clear(); active = new Scene(); pending = null; }
	internal static string PathOf(int buildIndex) => build[buildIndex].path;
	internal static int BuildIndexOf(string name) => build.FindIndex(s => Path.GetFileNameWithoutExtension(s.path) == name);

	public static int sceneCountInBuildSettings => build.Count;
	public static Scene GetActiveScene() => active;
	public static void LoadScene(int sceneBuildIndex) => pending = Path.GetFileNameWithoutExtension(PathOf(sceneBuildIndex));
	public static void LoadScene(string sceneName) => pending = sceneName;

	internal static void LoadPending()
	{
		if (pending == null) return;
		string name = pending;
		pending = null;
		int index = BuildIndexOf(name);
		// A name outside the build still loads here when registered with Add, taking build index
		// -1; Unity refuses to load a scene that is not in the build settings.
		Action builder = index >= 0 ? build[index].build : others.GetValueOrDefault(name);
		if (builder == null) { Console.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build"); return; }
		foreach (GameObject o in EngineHost.Objects.ToList()) if (o.transform.parent == null && !o.keep) Object.Destroy(o);
		active = new Scene { name = name, buildIndex = index };
		builder();
		Console.WriteLine("Scene loaded: " + name);
	}
}

public static class SceneUtility
{
	public static string GetScenePathByBuildIndex(int buildIndex) => SceneManager.PathOf(buildIndex);
}
