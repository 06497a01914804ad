// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// scripts call, and PlayerLoop, a simulated clock that runs Start, Update, coroutines and
// InvokeRepeating in frames. There is no rendering and no physics simulation.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object { public string name; }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		/// <summary>
		/// Any string is accepted here, unlike Unity, which throws when an object is given a tag
		/// that is not defined.
		/// </summary>
		public string tag;
		public int layer;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// A tag that no object has gives an empty array in this stub, unlike Unity, which throws
		/// for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => PlayerLoop.scene.Where (g => g.tag == tag).ToArray ();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform> ();
		/// <summary>
		/// forward is a plain field in this stub, so setting it turns nothing else; in Unity,
		/// setting forward changes the rotation.
		/// </summary>
		public Vector3 position, forward = Vector3.forward;

		/// <summary>
		/// This only adds the child to the new parent's list and does not detach it from an earlier
		/// parent, as Unity does.
		/// </summary>
		public void SetParent (Transform parent) => parent.children.Add (this);

		public Transform Find (string path)
		{
			Transform found = this;
			foreach (var name in path.Split ('/'))
				found = found?.children.Find (c => c.gameObject.name == name);
			return found;
		}
	}

	public class MonoBehaviour : Component
	{
		readonly List<(IEnumerator routine, float at)> waiting = new List<(IEnumerator, float)> ();
		bool started;

		public static void print (object message) => System.Console.WriteLine (message);

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				waiting.Add ((routine, PlayerLoop.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) => StartCoroutine (Repeat (methodName, time, repeatRate));

		IEnumerator Repeat (string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds (time);
			while (true) {
				Call (methodName);
				yield return new WaitForSeconds (repeatRate);
			}
		}

		void Call (string methodName) => GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);

		internal void Frame ()
		{
			if (!started) {
				started = true;
				Call ("Start");
			}
			Call ("Update");
			foreach (var w in waiting.ToList ())
				if (w.at <= PlayerLoop.time && waiting.Remove (w))
					StartCoroutine (w.routine);
		}
	}

	// The engine's player loop on a simulated clock, one frame every 0.02 s: nothing sleeps.
	public static class PlayerLoop
	{
		const float frame = 0.02f;
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static float time;

		public static void Run (float seconds)
		{
			for (float end = time + seconds; time < end; time += frame)
				foreach (var behaviour in scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ())
					behaviour.Frame ();
		}
	}

	public record WaitForSeconds (float seconds);

	public class Rigidbody : Component
	{
		public Vector3 force; // all that AddForce has pushed; nothing moves

		public void AddForce (float x, float y, float z) => force += new Vector3 (x, y, z);
	}

	public class SphereCollider : Component { public float radius; }

	public struct RaycastHit { public SphereCollider collider; }

	public static class Physics
	{
		// The nearest SphereCollider in the mask that the swept sphere meets, not one it starts in.
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			direction = direction.normalized;
			foreach (var g in PlayerLoop.scene) {
				var sphere = g.GetComponent<SphereCollider> ();
				if (sphere == null || (layerMask & 1 << g.layer) == 0)
					continue;
				Vector3 toCentre = g.transform.position - origin;
				float reach = radius + sphere.radius, along = Vector3.Dot (toCentre, direction);
				float miss = Vector3.Dot (toCentre, toCentre) - along * along;
				if (miss > reach * reach)
					continue;
				float distance = along - (float)System.Math.Sqrt (reach * reach - miss);
				if (distance >= 0 && distance <= maxDistance) { // below 0: behind, or it starts inside
					maxDistance = distance;
					hitInfo.collider = sphere;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int (LayerMask mask) => mask.value;
		public static implicit operator LayerMask (int value) => new LayerMask { value = value };
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 back => new Vector3 (0, 0, -1);

		public float magnitude => (float)System.Math.Sqrt (Dot (this, this));
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Color { public static Color red; }

	public static class Debug
	{
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { } // no renderer
	}

	public class Sprite : Object { }
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }

	public class Image : Component { public Sprite sprite; }
}
