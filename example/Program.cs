// Unity's part: opens a scene, then plays typed commands, one a line, each running the frames it needs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each swipe runs from the screen origin to one of these ends. At 200 units on a single axis
	/// it passes SwipeDetector's default 50-unit minimum, and that axis sets the direction.
	/// </summary>
	static readonly Dictionary<string, Vector3> swipes = new Dictionary<string, Vector3>
	{
		["right"] = new Vector3(200, 0, 0), ["left"] = new Vector3(-200, 0, 0), ["up"] = new Vector3(0, 200, 0), ["down"] = new Vector3(0, -200, 0),
	};

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "MainMenu");
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
	}

	public static void Start(string scene)
	{
		EngineHost.Reset();
		Scenes.Register();
		SceneManager.LoadScene(scene);
		// One frame runs so the scene's behaviours get Awake, Start and a first Update before the
		// first command.
		EngineHost.Frame();
	}

	public static void Run(string line)
	{
		// A line splits into at most three words: command, target name, and the rest of the line
		// kept whole. For example, "type SceneInput Level 1.2" gives type, SceneInput and "Level
		// 1.2".
		string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// A command with no target gets an empty name. Find then throws for it, and the catch
		// below prints the error.
		string name = words.Length > 1 ? words[1] : "";
		try
		{
			switch (words[0])
			{
				// Key names pass through unchanged except "escape", which becomes KeyCode.Escape's
				// name; the one frame lets scripts see the press in Update.
				case "key": Input.Press(name == "escape" ? KeyCode.Escape.ToString() : name); Frames(1); break;
				case "swipe":
					// An unknown direction throws KeyNotFoundException before any input is set.
					Vector3 end = swipes[name];
					// Down and up fall in separate frames, because SwipeDetector reads them in
					// different Updates. A level's Player adds SwipeDetector before PlayerFlipper,
					// so in the up frame the flag is set and then used or cleared.
					Input.mousePosition = new Vector3(0, 0, 0);
					Input.Press("mouse0 down");
					Frames(1);
					Input.mousePosition = end;
					Input.Press("mouse0 up");
					Frames(1);
					break;
				case "click": Click(Find(name)); Frames(1); break;
				// Each handler on the object is called directly with a blank event. No raycast and
				// none of Click's checks apply.
				case "down": foreach (IPointerDownHandler h in Find(name).GetComponents<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData()); Frames(1); break;
				case "up": foreach (IPointerUpHandler h in Find(name).GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData()); Frames(1); break;
				// The value in words[2] is required; without it an index exception is printed. The
				// invariant culture makes "0.5" parse in any locale.
				case "scroll": Find(name).GetComponent<ScrollRect>().verticalNormalizedPosition = float.Parse(words[2], CultureInfo.InvariantCulture); Frames(1); break;
				// No frame runs here, so scripts see the new text only on the next command that
				// runs frames.
				case "type": Find(name).GetComponent<InputField>().text = words.Length > 2 ? words[2] : ""; break;
				// Seconds convert to frames at 60 per second, rounded, so "wait 0.5" runs 30
				// frames.
				case "wait": Frames((int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 60)); break;
				case "show": Show(Find(name)); break;
				default: Console.WriteLine("Unknown command: " + line); break;
			}
		}
		catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++) EngineHost.Frame();
	}

	/// <summary>
	/// Gives the first undestroyed object with the name, whether active or not, in creation order,
	/// so duplicates resolve to the earliest.
	/// </summary>
	static GameObject Find(string name) =>
		EngineHost.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);

	// A Button whose own enabled is off, or under a CanvasGroup that is not interactable or blocks no raycasts, is not clicked.
	static void Click(GameObject target)
	{
		Button button = target.GetComponent<Button>();
		bool clickable = button != null && button.enabled && target.activeInHierarchy;
		// The walk starts at the target itself, so its own CanvasGroup counts, and each group can
		// only clear the flag. HomeButton under GameOverPanel, whose group has alpha 0 but stays
		// interactable and blocks raycasts, is still clicked.
		for (Transform t = target.transform; t != null; t = t.parent)
		{
			CanvasGroup group = t.GetComponent<CanvasGroup>();
			clickable &= group == null || group.interactable && group.blocksRaycasts;
		}
		// The button is non-null here, because clickable already required it.
		if (clickable) button.onClick.Invoke();
		else Console.WriteLine(target.name + " is not clickable");
	}

	static void Show(GameObject o)
	{
		Transform t = o.transform;
		Console.WriteLine(o.name + ": position " + t.position + " scale " + t.localScale + " rotation " + t.rotation + " active " + o.activeInHierarchy);
		// Lists each component except Transform with its public instance fields, leaving out
		// UnityEvent fields.
		foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
			Console.WriteLine("  " + c.GetType().Name + ":" + string.Concat(c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Where(f => f.FieldType != typeof(UnityEvent)).Select(f => " " + f.Name + "=" + Format(f.GetValue(c)))));
	}

	/// <summary>
	/// A destroyed object compares equal to null and prints "null". Strings are matched before
	/// IEnumerable so they are not split into characters.
	/// </summary>
	static string Format(object value) => value switch
	{
		null => "null",
		UnityEngine.Object o => o == null ? "null" : o.name,
		string s => s,
		System.Collections.IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
		IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
		_ => value.ToString(),
	};
}
