// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI), not Unity itself: only the
// members that the game's scripts call. It keeps a scene of objects, runs Unity's frame loop
// (Engine.Frame) and prints each effect that has no other visible result. Physics, audio and
// rendering are not rebuilt: the host sets positions, bounds and velocities and sends the contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's part: the scene, the build's level list, and the frame loop.
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static string[] levels = new string[0];
		// Called with the level's name once a loaded level has cleared the scene: the host builds it.
		public static Action<string> build = level => { };
		// The key released in the next frame.
		public static KeyCode? keyUp;
		internal static readonly List<(Object obj, float time)> doomed = new List<(Object, float)> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static bool loading;
		static readonly RenderTexture source = new RenderTexture { name = "frame" }, destination = new RenderTexture { name = "screen" };

		// An empty scene and empty saves.
		public static void Reset ()
		{
			Clear ();
			PlayerPrefs.values.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
		}

		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Awake and Start both wait for the next frame here, unlike Unity, which calls Awake
			// as soon as an active object is made or loaded.
			foreach (var b in Behaviours ())
				if (b.stage == 0) { b.stage = 1; b.Send ("Awake"); }
			foreach (var b in Behaviours ())
				if (b.stage == 1) { b.stage = 2; b.Send ("Start"); }
			foreach (var b in Behaviours ())
				if (b.stage == 2) b.Send ("Update");
			// A coroutine is dropped only when its object is destroyed; deactivating the object
			// does not stop it, unlike Unity. A coroutine started during this frame's Awake, Start
			// or Update that yields anything but a positive wait is stepped again in the same
			// frame, where Unity waits a frame.
			foreach (var c in coroutines.ToList ())
				if (!c.owner) coroutines.Remove (c);
				else if (Time.time >= c.resume) c.Step ();
			foreach (var b in Behaviours ())
				if (b.stage == 2) b.Send ("OnGUI");
			foreach (var b in Behaviours ())
				if (b.stage == 2) b.Send ("OnRenderImage", source, destination);
			// Destroy takes effect here, after OnGUI and OnRenderImage, whereas Unity removes the
			// object before rendering.
			foreach (var d in doomed.ToList ())
				if (d.time <= Time.time) { doomed.Remove (d); d.obj.Kill (); }
			keyUp = null;
			if (loading) {
				Clear ();
				build (Application.loadedLevelName);
			}
		}

		static void Clear ()
		{
			loading = false;
			foreach (var obj in scene.ToList ()) obj.Kill ();
			doomed.Clear ();
			coroutines.Clear ();
		}

		static IEnumerable<MonoBehaviour> Behaviours () =>
			scene.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ()).Where (b => b && b.enabled && b.gameObject.active);
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed or missing object tests false.
		public static implicit operator bool (Object obj) => obj is not null && !obj.destroyed;

		public static void Destroy (Object obj, float t = 0) => Engine.doomed.Add ((obj, Time.time + t));

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and only its own components, shallowly.
			// Children are not cloned, unlike Unity's Instantiate, which copies the whole
			// hierarchy.
			var prefab = (GameObject) original;
			var copy = new GameObject (prefab.name) { tag = prefab.tag };
			copy.active = prefab.active;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in prefab.components) copy.components.Add (c.CopyTo (copy));
			return copy;
		}

		internal virtual void Kill () => destroyed = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add (this);
		}

		// Active in the hierarchy: an inactive parent hides its children.
		public bool active {
			get => activeSelf && (transform.parent == null || transform.parent.gameObject.active);
			set => activeSelf = value;
		}
		public void SetActive (bool value) => activeSelf = value;
		public Collider collider => GetComponent<Collider> ();
		public Rigidbody rigidbody => GetComponent<Rigidbody> ();

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		/// <summary>
		/// The transform is not in the component list, so GetComponent&lt;Transform&gt;() gives
		/// null here, unlike Unity.
		/// </summary>
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public T GetComponentInChildren<T> () where T : Component =>
			GetComponent<T> () ?? transform.children.Select (t => t.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);

		// Calls the method on every script of this object, as Unity's physics does with its messages.
		public void SendMessage (string methodName, object value = null)
		{
			// A script without the method is silently skipped, whereas Unity by default logs an
			// error when no script receives the message.
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) b.Send (methodName, value);
		}

		public static GameObject Find (string name) => Live ().FirstOrDefault (o => o.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
		/// <summary>
		/// A tag that no object has gives an empty array, whereas Unity throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) => Live ().Where (o => o.tag == tag).ToArray ();
		static IEnumerable<GameObject> Live () => Engine.scene.Where (o => o.active);

		internal override void Kill ()
		{
			destroyed = true;
			Engine.scene.Remove (this);
			foreach (var c in components) c.destroyed = true;
			foreach (var child in transform.children) child.gameObject.Kill ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();

		internal Component CopyTo (GameObject target)
		{
			var copy = (Component) MemberwiseClone ();
			copy.gameObject = target;
			if (copy is MonoBehaviour b) b.stage = 0;
			return copy;
		}

		internal override void Kill ()
		{
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// 0 new, 1 awake, 2 started.
		internal int stage;

		public static void print (object message) => Debug.Log (message);

		public void StartCoroutine (IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			coroutine.Step ();
		}

		// Calls a message method of the script by name, with the arguments it takes; an exception is
		// logged and the frame goes on, as in Unity.
		internal void Send (string message, params object[] args)
		{
			var method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resume;

		internal void Step ()
		{
			if (!routine.MoveNext ())
				Engine.coroutines.Remove (this);
			else
				resume = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is the world position only: moving a parent does not move its children, unlike
		/// Unity, so the host moves each child itself.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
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
		public Vector3 forward => rotation * Vector3.forward;
		public void Rotate (Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler (eulerAngles);
		public Transform GetChild (int index) => children[index];
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public override string ToString () => $"({x}, {y})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 up = new Vector3 (0, 1, 0), forward = new Vector3 (0, 0, 1);
		public float magnitude => (float) Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		// Turns current toward target by at most maxRadiansDelta, along the arc between them, and
		// changes its length by at most maxMagnitudeDelta.
		public static Vector3 RotateTowards (Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			float from = current.magnitude, to = target.magnitude;
			Vector3 a = current * (1 / from), b = target * (1 / to);
			double angle = Math.Acos (Math.Clamp (a.x * b.x + a.y * b.y + a.z * b.z, -1f, 1f));
			Vector3 direction = b;
			if (angle > maxRadiansDelta)
				direction = (a * (float) Math.Sin (angle - maxRadiansDelta) + b * (float) Math.Sin (maxRadiansDelta)) * (float) (1 / Math.Sin (angle));
			return direction * (from + Math.Clamp (to - from, -maxMagnitudeDelta, maxMagnitudeDelta));
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var p = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (p.x, p.y, p.z);
		}

		// Degrees around z, then x, then y, as Unity turns.
		public static Quaternion Euler (Vector3 degrees) => Around (0, 1, 0, degrees.y) * Around (1, 0, 0, degrees.x) * Around (0, 0, 1, degrees.z);

		static Quaternion Around (float x, float y, float z, float degrees)
		{
			var s = (float) Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (x * s, y * s, z * s, (float) Math.Cos (degrees * Math.PI / 360));
		}

		// Looks along forward with the world's up as up: a turn around y, then a tilt around x.
		public static Quaternion LookRotation (Vector3 forward) => Euler (new Vector3 (
			(float) (-Math.Asin (forward.y / forward.magnitude) * 180 / Math.PI),
			(float) (Math.Atan2 (forward.x, forward.z) * 180 / Math.PI), 0));
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public bool Contains (Vector3 p) =>
			Math.Abs (p.x - center.x) <= size.x / 2 && Math.Abs (p.y - center.y) <= size.y / 2 && Math.Abs (p.z - center.z) <= size.z / 2;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () => $"({x}, {y}, {width}, {height})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static readonly Color red = new Color (1, 0, 0, 1), white = new Color (1, 1, 1, 1);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int loadedLevel;

		// Takes effect at the end of the frame: the scene is cleared and the host builds the level.
		public static void LoadLevel (string name)
		{
			Debug.Log ("Application.LoadLevel " + name);
			loadedLevelName = name;
			// A name not in the list gives -1 and still loads through the host's build, whereas
			// Unity reports an error and loads nothing.
			loadedLevel = Array.IndexOf (Engine.levels, name);
			Engine.loading = true;
		}
		public static void LoadLevel (int index) => LoadLevel (Engine.levels[index]);
		public static void OpenURL (string url) => Debug.Log ("Application.OpenURL " + url);
		public static void Quit () => Debug.Log ("Application.Quit");
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static int GetInt (string key) => values.TryGetValue (key, out var value) && value is int i ? i : 0;
		public static void SetInt (string key, int value) => values[key] = value;
		public static string GetString (string key) => values.TryGetValue (key, out var value) && value is string s ? s : "";
		public static void SetString (string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.Error.WriteLine (message);
		// Draws in the editor's scene view only, which is not rebuilt.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();
		public static int Range (int min, int max) => generator.Next (min, max);
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyUp (KeyCode key) => Engine.keyUp == key;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class GUI
	{
		public static Color color = Color.white, contentColor = Color.white;
		public static readonly GUISkin skin = new GUISkin ();
		public static void Box (Rect position, string text) => Debug.Log ("GUI.Box " + position + " " + text);
	}

	public class GUISkin
	{
		public readonly GUIStyle box = new GUIStyle (), label = new GUIStyle ();
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) => Debug.Log ("AudioSource.PlayOneShot " + clip?.name + " on " + gameObject.name);
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Collider : Component
	{
		public Bounds bounds;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class RenderTexture : Object { }

	// A material's shader parameters, by name.
	public class Material : Object
	{
		readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object> ();
		public void SetFloat (string name, float value) => parameters[name] = value;
		/// <summary>
		/// SetVector takes a Vector2 here; Unity's takes a Vector4.
		/// </summary>
		public void SetVector (string name, Vector2 value) => parameters[name] = value;
		public override string ToString () => name + string.Concat (parameters.Select (p => " " + p.Key + "=" + p.Value));
	}

	public static class Graphics
	{
		// The pixels are not drawn: the renderer is not rebuilt.
		public static void Blit (RenderTexture source, RenderTexture dest, Material mat) =>
			Debug.Log ("Graphics.Blit " + source.name + " -> " + dest.name + " through " + mat);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class Slider : Behaviour
	{
		public float maxValue, value;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}

	public class Button : Behaviour { }
}
