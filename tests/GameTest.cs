using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh world through the example's start and drives it with the example's commands.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
	}

	protected string Output => output.ToString();
	protected int Count(string line) => Output.Split('\n').Count(l => l == line);
	protected static void Open(string scene, params string[] commands) { Program.Start(scene); Run(commands); }
	// From MainMenu through the dev panel, on until the level has started.
	protected static void OpenLevel(int buildIndex) => Open("MainMenu", "type SceneInput " + buildIndex, "click LoadScene", "wait 1.1");
	protected static void Run(params string[] commands) { foreach (string command in commands) Program.Run(command); }
	protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, "expected " + expected + ", got " + actual);
	protected static GameObject Find(string name) => EngineHost.Objects.First(o => o.name == name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
}
