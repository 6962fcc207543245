// Stand-in for the Unity engine: input, time, saved settings, levels, resources and the log (standard error).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly List<Vector2> fingers = new List<Vector2>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static int touchCount { get { return fingers.Count; } }
		public static Touch GetTouch(int index) { return new Touch { position = fingers[index] }; }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class Time
	{
		public static float time { get { return (float)Host.now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// Values keep their type; a missing key, or one stored as another type, reads as 0.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) { Host.asked = name; }
		public static void LoadLevel(int index) { Host.asked = Host.levels[index]; }
		public static void Quit() { Host.quit = true; }
	}

	// The game's assets are not shipped: a blank placeholder named after its path stands in for each.
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			var g = new GameObject(path);
			Host.Prefab(g);
			return g;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}
