// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement): a plain, headless
// version of the members the scripts call. Engine.Frame runs one frame the way Unity's player loop
// does; there is no rendering, physics or sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj)
		{
			// Destruction happens at once here, partway through whatever frame calls it. Unity
			// delays it until after the current Update loop, so in Unity later code in that frame
			// still sees the object.
			obj.destroyed = true;
			if (obj is GameObject go) {
				foreach (var c in go.components)
					c.destroyed = true;
				foreach (var child in go.transform.children.ToArray ())
					Destroy (child.gameObject);
				go.transform.parent = null;
				Engine.objects.Remove (go);
			} else if (obj is Component component) {
				component.gameObject.components.Remove (component);
			}
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => this == other as Object;
		public override int GetHashCode () => base.GetHashCode ();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here; unlike Unity, no OnEnable or OnDisable message is sent.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T ();
			c.gameObject = this;
			c.name = name;
			components.Add (c);
			if (c is MonoBehaviour b)
				Engine.behaviours.Add (b);
			return c;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) =>
			Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);

		// Reaches the live behaviours of this object that have the method; inactive objects get no messages.
		public void SendMessage (string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToArray ())
				if (Engine.Live (b))
					Engine.Call (b, methodName, value);
		}

		public void BroadcastMessage (string methodName, object value)
		{
			SendMessage (methodName, value);
			foreach (var child in transform.children.ToArray ())
				child.gameObject.BroadcastMessage (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool CompareTag (string tag) => gameObject.tag == tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the coroutine up to its first yield now; Engine.Frame resumes it.
		public void StartCoroutine (string methodName)
		{
			if (Engine.Call (this, methodName) is IEnumerator routine)
				Engine.Resume (new Engine.Routine { owner = this, routine = routine, method = methodName });
		}

		public void StopCoroutine (string methodName) =>
			Engine.routines.RemoveAll (r => r.owner == this && r.routine != null && r.method == methodName);

		public void Invoke (string methodName, float time) =>
			Engine.routines.Add (new Engine.Routine { owner = this, method = methodName, at = Engine.clock + time, frame = Engine.frame });

		public static void print (object message) => Console.WriteLine (message);
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field: children here do not move with their parent, unlike Unity, where a
		/// child's world position follows its parent's.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}
		public Transform GetChild (int index) => children [index];

		public void LookAt (Transform target)
		{
			if (target == null)
				return;
			Vector3 d = target.position - position;
			double toDegrees = 180 / Math.PI;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees),
				(float)(Math.Atan2 (d.x, d.z) * toDegrees), 0);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			// The Euler angles are added axis by axis here. Unity's Rotate composes a quaternion
			// rotation in local space instead, so the results can differ when more than one angle
			// is nonzero.
			Vector3 e = rotation.eulerAngles;
			rotation = Quaternion.Euler (e.x + xAngle, e.y + yAngle, e.z + zAngle);
		}

		// The old overload: angle is in radians, about the axis through the object's own position.
		public void RotateAround (Vector3 axis, float angle)
		{
			float degrees = (float)(angle * 180 / Math.PI);
			Rotate (axis.x * degrees, axis.y * degrees, axis.z * degrees);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString () => FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	// Kept as Euler angles in 0..360.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler (float x, float y, float z) =>
			new Quaternion { eulerAngles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) };
		static float Wrap (float angle) => (angle % 360 + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color white => new Color (1, 1, 1, 1);
		public static Color yellow => new Color (1, 0.92f, 0.016f, 1);
		public override string ToString () => FormattableString.Invariant ($"RGBA({r}, {g}, {b}, {a})");
	}

	public static class Mathf
	{
		public static float Floor (float f) => (float)Math.Floor (f);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();
		public static int GetInt (string key) => values.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => values [key] = value;
		public static void DeleteAll () => values.Clear ();
	}

	// No sound device: Play and Stop only set isPlaying.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public static class Application
	{
		public static event Action quitting;
		public static void LoadLevel (string name) => SceneManager.LoadScene (name);
		/// <summary>
		/// Only the quitting event is raised and nothing stops. Unlike Unity, where the player
		/// shuts down, the caller has to end its own loop.
		/// </summary>
		public static void Quit () => quitting?.Invoke ();
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	// Unity's player loop: a pending scene load, then Start, Update, and the coroutines and Invokes that are due.
	static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public double at;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static double clock;
		internal static int frame;

		internal static bool Live (MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		internal static void Frame (float dt)
		{
			if (SceneManager.pending != null)
				SceneManager.Build ();
			Time.deltaTime = dt * Time.timeScale;
			clock += Time.deltaTime;
			frame++;
			behaviours.RemoveAll (b => b.destroyed);
			foreach (var b in behaviours.ToArray ())
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (var b in behaviours.ToArray ())
				if (b.started && Live (b))
					Call (b, "Update");
			foreach (var r in routines.ToArray ())
				if (r.owner.destroyed)
					routines.Remove (r);
				else if (r.frame < frame && r.at <= clock + 1e-6) { // float frame times fall just short of the wait
					routines.Remove (r);
					if (r.routine == null)
						Call (r.owner, r.method);
					else
						Resume (r);
				}
		}

		internal static void Resume (Routine r)
		{
			try {
				if (!r.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Log (e);
				return;
			}
			r.at = clock + (r.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			r.frame = frame;
			routines.Add (r);
		}

		// Calls a method by name, private ones included; as in Unity, an exception is logged and the game goes on.
		internal static object Call (object target, string methodName, params object[] args)
		{
			var method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			try {
				return method.Invoke (target, method.GetParameters ().Length == 0 ? null : args);
			} catch (Exception e) {
				Log (e is TargetInvocationException ? e.InnerException : e);
				return null;
			}
		}

		static void Log (Exception e) => Console.WriteLine (e.GetType ().Name + ": " + e.Message);
	}
}

namespace UnityEngine.SceneManagement
{
	// Holds the scene list (Unity's build settings) with the code that builds each scene.
	public static class SceneManager
	{
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static string activeScene, pending;

		// Scene names match whatever their case; the load happens at the start of the next frame.
		public static void LoadScene (string sceneName)
		{
			string name = scenes.Keys.FirstOrDefault (k => string.Equals (k, sceneName, StringComparison.OrdinalIgnoreCase));
			if (name == null)
				Console.WriteLine ("Scene '" + sceneName + "' is not in the scene list");
			else
				pending = name;
		}

		internal static void Build ()
		{
			foreach (var o in Engine.objects.ToArray ())
				Object.Destroy (o);
			Engine.behaviours.Clear ();
			Engine.routines.Clear ();
			activeScene = pending;
			pending = null;
			scenes [activeScene] ();
		}
	}
}
