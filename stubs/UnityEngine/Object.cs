// Stand-in for the Unity engine: objects, the scene hierarchy, scripts and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int ostatni;
		internal int id = ++ostatni;
		string objectName;

		// A component carries the name of its object.
		public string name
		{
			get { var c = this as Component; return c != null ? c.go.name : objectName; }
			set { var c = this as Component; if (c != null) c.go.name = value; else objectName = value; }
		}

		public static implicit operator bool(Object o) { return o != null && !o.Gone; }
		internal virtual bool Gone { get { return false; } }

		public static void Destroy(Object obj)
		{
			var g = obj as GameObject;
			// Only a GameObject is ever marked here, so destroying a component does nothing in
			// this stub. Unity instead removes that component from its object.
			if (g && !g.destroying) g.MarkDestroyed();
		}

		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			var root = Copy(((original as Component)?.gameObject ?? (GameObject)original).transform, null, map);
			root.name += "(Clone)";
			// A reference to an object inside the original hierarchy points at its counterpart in the copy.
			foreach (var c in map.Values.OfType<MonoBehaviour>())
				for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
			return original is Component ? map[original] : root;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			var t = ((copy as Component)?.gameObject ?? (GameObject)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static GameObject Copy(Transform t, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(t.gameObject.name) { tag = t.gameObject.tag };
			var k = g.transform;
			k.lp = t.lp; k.lr = t.lr; k.ls = t.ls; k.p = parent;
			if (parent) parent.children.Add(k);
			map[t.gameObject] = g;
			map[t] = k;
			foreach (var c in t.gameObject.components.GetRange(1, t.gameObject.components.Count - 1))
			{
				// Every field of the script is copied with its current value, private ones
				// included. Unity copies only serialized fields and leaves the others at their
				// initial values.
				var n = (Component)c.MemberwiseClone();
				n.go = g;
				n.id = ++ostatni;
				if (n is MonoBehaviour m) m.started = false;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (var ch in t.children) Copy(ch, k, map);
			return g;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroying, gone;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { go = this });
			Host.scene.Add(this);
		}

		internal override bool Gone { get { return gone; } }

		internal void MarkDestroyed()
		{
			destroying = true;
			foreach (var c in ((Transform)components[0]).children) c.go.MarkDestroyed();
		}

		// As in Unity, a destroyed object can't be used any more.
		GameObject Live()
		{
			if (gone) throw new InvalidOperationException("The object of type 'GameObject' has been destroyed but you are still trying to access it: " + name);
			return this;
		}

		public Transform transform { get { return (Transform)Live().components[0]; } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Component GetComponent(Type type) { return Live().components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		/// <summary>
		/// The stub never sends Awake, here or anywhere else. Unity runs Awake as soon as the
		/// component is added; in this stub the script's first message is Start, on the next
		/// Host.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { var c = new T { go = this }; components.Add(c); return c; }

		// "A/B" finds an object B whose parent is A; the object nearest the root wins.
		public static GameObject Find(string path)
		{
			var names = path.Split('/');
			GameObject found = null;
			int depth = int.MaxValue;
			foreach (var g in Host.scene)
			{
				var t = (Transform)g.components[0];
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.go.name == names[i]) { t = t.p; i--; }
				if (i >= 0) continue;
				int d = 0;
				for (t = g.transform.p; t != null; t = t.p) d++;
				if (d < depth) { found = g; depth = d; }
			}
			return found;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal override bool Gone { get { return go.gone; } }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public AudioSource audio { get { return go.audio; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal Vector3 lp, ls = new Vector3(1, 1, 1);
		internal Quaternion lr = Quaternion.identity;
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();

		internal Vector3 lossyScale { get { return p == null ? ls : Vector3.Scale(p.lossyScale, ls); } }

		public Vector3 position
		{
			get { return p == null ? lp : p.position + p.rotation * Vector3.Scale(p.lossyScale, lp); }
			set
			{
				if (p == null) { lp = value; return; }
				Vector3 v = Quaternion.Inverse(p.rotation) * (value - p.position), s = p.lossyScale;
				lp = new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
			}
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public Quaternion rotation
		{
			get { return p == null ? lr : p.rotation * lr; }
			set { lr = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
		}

		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		// As in Unity, an object put under a parent keeps where it stands in the world.
		public Transform parent
		{
			get { return p; }
			set
			{
				Vector3 w = position, s = lossyScale;
				Quaternion r = rotation;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = w;
				rotation = r;
				Vector3 ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
				ls = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			Host.Resume(c);
			Host.coroutines.Add(c);
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public void StopAllCoroutines() { foreach (var c in Host.coroutines) if (c.owner == this) c.done = true; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal double until = -1;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
