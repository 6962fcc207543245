// Stand-in for the Unity engine: the engine's components, the camera and a plain sphere physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		/// <summary>
		/// Only this velocity moves a body in Physics.Step, with no gravity, unlike Unity, where a
		/// Rigidbody falls under gravity by default.
		/// </summary>
		public Vector3 velocity;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool loop, isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal virtual float Radius { get { return 0.5f; } }
		internal virtual Vector3 Center { get { return new Vector3(0, 0, 0); } }

		// Colliders are spheres, scaled with their object.
		internal Vector3 WorldCenter { get { return transform.position + transform.rotation * Vector3.Scale(transform.lossyScale, Center); } }
		internal float WorldRadius
		{
			get { var s = transform.lossyScale; return Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
		}

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (var t = transform; t != null; t = t.parent)
					if (t.rigidbody) return t.rigidbody;
				return null;
			}
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
	}

	// A capsule counts as the sphere that holds it.
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2;
		public Vector3 center;
		internal override float Radius { get { return Math.Max(radius, height / 2); } }
		internal override Vector3 Center { get { return center; } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	// An orthographic camera looking along z.
	public class Camera : Component
	{
		public float aspect = 16f / 9, orthographicSize = 5;
		/// <summary>
		/// The screen size is fixed at 1280 by 720 here, unlike Unity, where these report the size
		/// of the actual render target.
		/// </summary>
		public int pixelWidth = 1280, pixelHeight = 720;

		public static Camera main
		{
			get
			{
				foreach (var g in Host.scene)
					if (g.tag == "MainCamera" && g.GetComponent<Camera>()) return g.GetComponent<Camera>();
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			var o = transform.position;
			o.x += (point.x / pixelWidth - 0.5f) * 2 * orthographicSize * aspect;
			o.y += (point.y / pixelHeight - 0.5f) * 2 * orthographicSize;
			return new Ray(o, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			var d = point - transform.position;
			return new Vector3((d.x / (2 * orthographicSize * aspect) + 0.5f) * pixelWidth, (d.y / (2 * orthographicSize) + 0.5f) * pixelHeight, d.z);
		}
	}

	public static class Physics
	{
		static HashSet<long> touching = new HashSet<long>();

		static IEnumerable<Collider> Colliders()
		{
			foreach (var g in Host.scene.ToArray())
				foreach (var c in g.components.ToArray())
					if (c is Collider k && k.enabled) yield return k;
		}

		// The nearest enabled collider on the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var c in Colliders())
			{
				Vector3 d = c.WorldCenter - ray.origin;
				float along = Vector3.Dot(d, ray.direction), r = c.WorldRadius;
				float aside = Vector3.Dot(d, d) - along * along;
				if (aside > r * r) continue;
				float at = along - (float)Math.Sqrt(r * r - aside);
				if (at >= 0 && at < nearest) { nearest = at; hit.collider = c; }
			}
			return hit.collider != null;
		}

		internal static void Reset() { touching.Clear(); }

		// One step of 0.02 s: rigidbodies move by their velocity, then new and lasting contacts send their messages.
		internal static void Step()
		{
			foreach (var g in Host.scene.ToArray())
				if (g.rigidbody) g.transform.position += g.rigidbody.velocity * 0.02f;
			// Where each collider stands is read once, before any message is sent.
			var all = new List<Collider>(Colliders());
			var bodies = all.ConvertAll(c => c.attachedRigidbody);
			var centers = all.ConvertAll(c => c.WorldCenter);
			var radii = all.ConvertAll(c => c.WorldRadius);
			var now = new HashSet<long>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (bodies[i] == bodies[j]) continue;
					Vector3 d = centers[i] - centers[j];
					float r = radii[i] + radii[j];
					if (Vector3.Dot(d, d) > r * r) continue;
					long key = Math.Min(a.id, b.id) * (1L << 32) + Math.Max(a.id, b.id);
					now.Add(key);
					bool trigger = a.isTrigger || b.isTrigger, was = touching.Contains(key);
					// Only trigger enter and stay messages and collision enter messages are sent.
					// Unity also sends OnTriggerExit, OnCollisionStay and OnCollisionExit, which
					// this stub never sends.
					if (trigger) { string m = was ? "OnTriggerStay" : "OnTriggerEnter"; Host.Send(a.go, m, b); Host.Send(b.go, m, a); }
					else if (!was) { Host.Send(a.go, "OnCollisionEnter", new Collision { gameObject = b.go }); Host.Send(b.go, "OnCollisionEnter", new Collision { gameObject = a.go }); }
				}
			touching = now;
		}
	}
}
