// Stand-in for the Unity engine: values, time, input, PlayerPrefs, Debug and Application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	/// <summary>
	/// Exact float comparison here; Unity's Vector2 equality allows a tiny tolerance, as Vector3's
	/// does.
	/// </summary>
	public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
	public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 down => new Vector3(0, -1, 0);
	public static Vector3 right => new Vector3(1, 0, 0);
	public static Vector3 left => new Vector3(-1, 0, 0);
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 back => new Vector3(0, 0, -1);
	public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
	public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	public static Quaternion AngleAxis(float angle, Vector3 axis)
	{
		Vector3 n = axis * (1 / axis.magnitude);
		double half = angle * Math.PI / 360;
		float s = (float)Math.Sin(half);
		return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
		a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new Vector3(r.x, r.y, r.z);
	}

	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
}

public struct Color
{
	public float r, g, b, a;
	public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color black => new Color(0, 0, 0);
	public static Color white => new Color(1, 1, 1);
	public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}

public static class Mathf
{
	public static float Abs(float f) => Math.Abs(f);
	public static float Round(float f) => (float)Math.Round(f);
	public static float Min(float a, float b) => Math.Min(a, b);
	public static float Clamp01(float f) => Math.Clamp(f, 0, 1);
}

public class HeaderAttribute : Attribute
{
	public HeaderAttribute(string header) { }
}

public class HideInInspector : Attribute { }

public enum KeyCode { Escape }

public static class Time
{
	internal static int frameCount;
	/// <summary>
	/// Fixed at 1/60 s, so time advances 1/60 s a frame; in Unity both follow real frame time.
	/// </summary>
	public static float deltaTime => 1 / 60f;
	public static float time => frameCount / 60f;
}

// What the host presses lasts one frame: buttons "up" "down" "left" "right", keys by name, "mouse0 down"/"mouse0 up".
public static class Input
{
	static HashSet<string> next = new HashSet<string>(), now = new HashSet<string>();
	public static Vector3 mousePosition;

	internal static void Press(string name) => next.Add(name);
	internal static void NextFrame() { (now, next) = (next, now); next.Clear(); }

	public static bool GetButtonDown(string buttonName) => now.Contains(buttonName);
	public static bool GetKeyDown(KeyCode key) => now.Contains(key.ToString());
	public static bool GetMouseButtonDown(int button) => now.Contains("mouse" + button + " down");
	public static bool GetMouseButtonUp(int button) => now.Contains("mouse" + button + " up");
	/// <summary>
	/// Gives -1, 0 or 1 at once from buttons pressed this frame, and any other axis name reads up
	/// and down; Unity smooths keyboard axes and throws for an axis it doesn't define.
	/// </summary>
	public static float GetAxis(string axisName) => axisName == "Horizontal" ? Held("right") - Held("left") : Held("up") - Held("down");
	static float Held(string buttonName) => now.Contains(buttonName) ? 1 : 0;
}

// Kept in playerprefs.txt in the working folder, a "key value" line each, so it lasts from one run to the next.
public static class PlayerPrefs
{
	const string Path = "playerprefs.txt";

	static Dictionary<string, int> Load() => !File.Exists(Path) ? new Dictionary<string, int>() :
		File.ReadAllLines(Path).ToDictionary(l => l.Substring(0, l.LastIndexOf(' ')), l => int.Parse(l.Substring(l.LastIndexOf(' ') + 1)));

	public static int GetInt(string key, int defaultValue = 0) => Load().TryGetValue(key, out int value) ? value : defaultValue;

	public static void SetInt(string key, int value)
	{
		Dictionary<string, int> prefs = Load();
		prefs[key] = value;
		File.WriteAllLines(Path, prefs.Select(p => p.Key + " " + p.Value));
	}

	public static void DeleteAll() => File.Delete(Path);
}

public static class Debug
{
	/// <summary>
	/// A settable field here so a test can switch it; Unity's is read-only.
	/// </summary>
	public static bool isDebugBuild = true;
	public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
	/// <summary>
	/// Stored only; the stub's frame rate doesn't follow it, unlike Unity.
	/// </summary>
	public static int targetFrameRate;
	public static bool CanStreamedLevelBeLoaded(string levelName) => SceneManagement.SceneManager.BuildIndexOf(levelName) >= 0;
}
