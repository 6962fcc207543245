// Stand-in for the Unity engine: the host's part, which the Unity player does. Unity has no such calls;
// the example and the tests use them to build a scene, run frames, touch the screen and press keys.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal static double now, physics;
		static int frame;
		static bool click;

		// The build order: Application.LoadLevel(index) asks for levels[index].
		public static string[] levels = new string[0];
		public static string asked;
		public static bool quit;

		// A new world: an empty scene, no saved settings, time at 0.
		public static void Reset()
		{
			Load(null);
			PlayerPrefs.values.Clear();
			now = physics = 0;
			Time.timeScale = 1;
			quit = false;
			Lift();
		}

		// Empties the scene for a level, as the player does before it creates the level's objects.
		public static void Load(string level)
		{
			foreach (var g in scene) g.gone = true;
			scene.Clear();
			coroutines.Clear();
			Physics.Reset();
			asked = null;
			Application.loadedLevel = Array.IndexOf(levels, level);
		}

		// Makes an object and its children an asset outside the scene.
		public static void Prefab(GameObject g)
		{
			scene.Remove(g);
			foreach (var c in g.transform.children) Prefab(c.gameObject);
		}

		public static void Finger(Vector2 screenPoint)
		{
			Input.fingers.Add(screenPoint);
			click |= Input.fingers.Count == 1;
		}

		public static void Lift() { Input.fingers.Clear(); }

		public static void Press(KeyCode key) { Input.pressed.Add(key); }

		// Runs one frame; returns the level loaded at its end, if the game asked for one.
		public static string Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			for (bool any = true; any; )
			{
				any = false;
				foreach (var m in Scripts())
					if (!m.started) { m.started = any = true; Send(m, "Start"); }
			}
			RaycastHit hit;
			if (click && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.GetTouch(0).position), out hit))
				Send(hit.collider.gameObject, "OnMouseDown");
			click = false;
			// The fixed step is always 0.02 seconds here, unlike Unity, where it is
			// Time.fixedDeltaTime and a game can change it.
			for (physics += Time.deltaTime; physics >= 0.02 - 1e-6; physics -= 0.02)
			{
				foreach (var m in Scripts()) if (m.started) Send(m, "FixedUpdate");
				Physics.Step();
			}
			foreach (var m in Scripts()) if (m.started) Send(m, "Update");
			foreach (var c in coroutines.ToArray())
				if (!c.done && (c.until < 0 ? frame > c.frame : now >= c.until - 1e-6)) Resume(c);
			Input.pressed.Clear();
			foreach (var g in scene.ToArray())
				if (g.destroying)
				{
					g.transform.p?.children.Remove(g.transform);
					g.gone = true;
					scene.Remove(g);
				}
			coroutines.RemoveAll(c => c.done || c.owner.go.gone);
			string level = asked;
			if (level != null) Load(level);
			return level;
		}

		static List<MonoBehaviour> Scripts()
		{
			var all = new List<MonoBehaviour>();
			foreach (var g in scene.ToArray())
				foreach (var c in g.components)
					if (c is MonoBehaviour m) all.Add(m);
			return all;
		}

		internal static void Send(GameObject g, string message, object argument = null)
		{
			foreach (var c in g.components.ToArray())
				if (c is MonoBehaviour m) Send(m, message, argument);
		}

		// A message goes to the script by name, public or private; what it throws is written to standard error.
		static void Send(MonoBehaviour m, string message, object argument = null)
		{
			MethodInfo method;
			string key = m.GetType().FullName + "." + message;
			if (!messages.TryGetValue(key, out method))
				messages[key] = method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { argument }); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
		}

		// A coroutine runs up to its next yield; it waits a frame, or seconds of game time.
		internal static void Resume(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
				var w = c.routine.Current as WaitForSeconds;
				c.until = w == null ? -1 : now + w.seconds;
				c.frame = frame;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				c.done = true;
			}
		}
	}
}
