// A stand-in for the Unity engine, written for the scripts in src/: not Unity's code. It holds only
// what they call, and the loop that a host (example/) drives: Scene.Frame and Scene.Repaint.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// Copies a GameObject with its children into the scene; references inside the copy point at the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object> ();
			var copy = Copy ((GameObject) original, null, map);
			foreach (var c in map.Values.OfType<Component> ())
				for (var t = c.GetType (); t != null; t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object o && map.TryGetValue (o, out var n))
							f.SetValue (c, n);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Scene.Add (copy);
			return copy;
		}

		static GameObject Copy (GameObject g, GameObject parent, Dictionary<Object, Object> map) {
			var copy = new GameObject (g.name, parent) { tag = g.tag, activeSelf = g.activeSelf };
			copy.components.Clear ();
			map[g] = copy;
			foreach (var c in g.components)
				copy.components.Add ((Component) (map[c] = (Component) c.MemberwiseClone ()));
			copy.transform = (Transform) map[g.transform];
			foreach (var child in g.children)
				Copy (child, copy, map);
			return copy;
		}

		public static void Destroy (Object obj) {
			if (obj is GameObject g)
				Scene.Remove (g);
			else if (obj is Component c)
				c.gameObject.components.Remove (c);
		}

		public static T[] FindObjectsOfType<T> () where T : Object =>
			Scene.Active ().SelectMany (g => g.components.OfType<T> ()).ToArray ();
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public GameObject parent;
		public List<GameObject> children = new ();
		internal List<Component> components = new ();
		public Transform transform;

		// A new object is out of the scene until Scene.Add puts it (or its root) there.
		public GameObject (string name, GameObject parent = null) {
			this.name = name;
			this.parent = parent;
			parent?.children.Add (this);
			transform = AddComponent<Transform> ();
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);
		public void SetActive (bool value) => activeSelf = value;
		public static GameObject Find (string name) => Scene.Active ().FirstOrDefault (g => g.name == name);
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		// Calls the method on each script of an active object; one that has none is passed over.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = 0) {
			if (activeInHierarchy)
				foreach (var s in components.OfType<MonoBehaviour> ().ToList ())
					Scene.Call (s, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUIText guiText => GetComponent<GUIText> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = 0) =>
			gameObject.SendMessage (methodName, value, options);
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Collider2D : Component { }

	public class Transform : Component {
		Vector3 at;
		public Quaternion rotation;

		// Moving an object moves its children with it.
		public Vector3 position {
			get => at;
			set {
				var by = value - at;
				at = value;
				foreach (var child in gameObject.children)
					child.transform.position += by;
			}
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }
		public void Translate (Vector3 by) => position += by;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right => new (1, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y);
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color { }

	public class Texture2D : Object { }

	public class GUIStyle { }

	public static class GUI {
		internal static List<string> drawn = new ();
		public static void Label (Rect position, string text, GUIStyle style) => drawn.Add (text);
	}

	// A GUI element answers hits on the screen rect (in pixels, as touches are) that the scene gives it.
	public class GUIElement : Component {
		public Rect screenRect;
		public bool HitTest (Vector3 screenPosition) => screenRect.Contains (screenPosition);
	}

	public class GUIText : GUIElement {
		public string text;
	}

	public class GUITexture : GUIElement {
		public Texture2D texture;
	}

	public static class Screen {
		public static int width, height;
	}

	public static class Time {
		public static float deltaTime, smoothDeltaTime;
	}

	public static class Random {
		static System.Random random = new ();
		public static float Range (float min, float max) => min + (float) random.NextDouble () * (max - min);
		public static int Range (int min, int max) => random.Next (min, max);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the input of each frame.
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static string buttonDown;
		public static bool GetButtonDown (string buttonName) => buttonName == buttonDown;
	}

	// Kept as key=value lines in a file, so that values outlive the program.
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";

		static Dictionary<string, string> Read () => File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=', 2)).ToDictionary (p => p[0], p => p[1])
			: new ();

		public static int GetInt (string key) => Read ().TryGetValue (key, out var v) ? int.Parse (v) : 0;

		public static void SetInt (string key, int value) {
			var all = Read ();
			all[key] = value.ToString ();
			File.WriteAllLines (path, all.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static bool isPlaying = true;
		public static void Quit () => isPlaying = false;
	}

	// The engine's loop over the scene's objects, in scene order; executionOrder runs some scripts later.
	public static class Scene {
		public static List<GameObject> objects = new ();
		public static Dictionary<System.Type, int> executionOrder = new ();

		public static void Add (GameObject g) {
			objects.Add (g);
			g.children.ForEach (Add);
		}

		internal static void Remove (GameObject g) {
			objects.Remove (g);
			g.children.ForEach (Remove);
		}

		internal static IEnumerable<GameObject> Active () => objects.Where (g => g.activeInHierarchy);

		static List<MonoBehaviour> Scripts () => Active ().SelectMany (g => g.components.OfType<MonoBehaviour> ())
			.OrderBy (s => executionOrder.GetValueOrDefault (s.GetType ())).ToList ();

		// Start once on each script before its first Update, then Update on each.
		public static void Frame () {
			var scripts = Scripts ();
			foreach (var s in scripts.Where (s => !s.started)) {
				s.started = true;
				Call (s, "Start");
			}
			foreach (var s in scripts)
				Call (s, "Update");
		}

		// Calls OnGUI on each script and gives back the labels drawn.
		public static string[] Repaint () {
			GUI.drawn.Clear ();
			Scripts ().ForEach (s => Call (s, "OnGUI"));
			return GUI.drawn.ToArray ();
		}

		internal static void Call (object script, string method, object value = null) {
			var m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (script, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}
}
