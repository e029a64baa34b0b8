// Stand-in for the Unity engine, the host that loads the game's scripts and is not on these
// machines. It holds only the members that src/ and example/ call, and a small Engine class of its
// own (not a Unity API) that loads a scene and runs frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static implicit operator bool (Object o) {
			return (object)o != null;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>
		/// Joins the current scene; a RectTransform among the types takes the place of the Transform.
		/// </summary>
		public GameObject (string name, params Type[] types) {
			this.name = name;
			transform = Array.IndexOf (types, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			Attach (c);
			return c;
		}

		void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
		}

		/// <summary>
		/// Only an object that is active with all its parents is found.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on each MonoBehaviour of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) {
					Engine.Call (c, methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation, localRotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value) {
					value.children.Add (this);
				}
			}
		}

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		/// <summary>
		/// A direct child by name, inactive ones too.
		/// </summary>
		public Transform Find (string n) {
			return children.Find (c => c.gameObject.name == n);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			double toDegrees = 180 / Math.PI;
			rotation = Quaternion.Euler ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees), (float)(Math.Atan2 (d.x, d.z) * toDegrees), 0);
		}
	}

	public class RectTransform : Transform {
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		/// <summary>
		/// Calls the method after that many seconds of scaled time, even if the object has gone
		/// inactive by then.
		/// </summary>
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Renderer : Component {
		public Material sharedMaterial;
		public int sortingOrder;
	}

	public class Material {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Vector2 GetTextureOffset (string propertyName) {
			Vector2 offset;
			offsets.TryGetValue (propertyName, out offset);
			return offset;
		}

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			offsets [propertyName] = offset;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 zero = new Vector3 (0, 0, 0);
		public static readonly Vector3 one = new Vector3 (1, 1, 1);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	/// <summary>
	/// Keeps the Euler angles it was made from.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static readonly Quaternion identity;

		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3 (x, y, z) };
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static float Repeat (float t, float length) {
			return t - (float)Math.Floor (t / length) * length;
		}

		public static int FloorToInt (float f) {
			return (int)Math.Floor (f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in memory for the run; an unset key reads 0.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	/// <summary>
	/// time and deltaTime are both scaled by timeScale.
	/// </summary>
	public static class Time {
		public static float time, deltaTime;
		public static float timeScale = 1;
	}

	public static class AudioListener {
		public static bool pause;
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen {
		public static ScreenOrientation orientation;
	}

	public static class Application {
		/// <summary>
		/// Records the scene asked for; the host loads it after the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.requested = name;
		}
	}

	/// <summary>
	/// The engine's own part, not a Unity API: the current scene's objects, the pending Invokes,
	/// loading a scene and stepping frames of 1/50 s.
	/// </summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		public static string requested;

		/// <summary>
		/// Drops the objects of the scene before (their behaviours' OnDisable is called), lets build
		/// make the new ones, then calls Awake on every active behaviour and Start on each.
		/// </summary>
		public static void Load (Action build) {
			foreach (MonoBehaviour b in Active ()) {
				Call (b, "OnDisable");
			}
			objects.Clear ();
			invokes.Clear ();
			build ();
			foreach (MonoBehaviour b in Active ()) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (MonoBehaviour b in Active ()) {
				Begin (b);
			}
		}

		public static void Step (float seconds) {
			for (int frame = (int)Math.Round (seconds * 50); frame > 0; frame--) {
				Time.deltaTime = 0.02f * Time.timeScale;
				Time.time += Time.deltaTime;
				foreach (MonoBehaviour b in Active ()) {
					if (b.gameObject.activeInHierarchy) {
						Begin (b);
						Call (b, "Update");
					}
				}
				foreach (var pending in invokes.ToArray ()) {
					if (pending.due <= Time.time) {
						invokes.Remove (pending);
						Call (pending.target, pending.method);
					}
				}
			}
		}

		static List<MonoBehaviour> Active () {
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ()) {
				if (o.activeInHierarchy) {
					foreach (Component c in o.components.ToArray ()) {
						if (c is MonoBehaviour) {
							found.Add ((MonoBehaviour)c);
						}
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Awake when first active, then Start before the behaviour's first Update.
		/// </summary>
		static void Begin (MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (!b.started && b.gameObject.activeInHierarchy) {
				b.started = true;
				Call (b, "Start");
			}
		}

		/// <summary>
		/// Calls a method by name, with the value when it takes one; as in Unity, an exception in a
		/// script is printed and the frame goes on.
		/// </summary>
		internal static void Call (object target, string method, object value = null) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Scrollbar : Component {
		public float value;
	}
}
