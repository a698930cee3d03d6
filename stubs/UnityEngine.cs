// Stand-in for the Unity engine (UnityEngine). Not a rebuild: just the objects, components, frame
// loop, input, 2D box colliders, PlayerPrefs and placeholder art that the game's scripts use, so that
// they run without Unity. Nothing is drawn; the host prints what is on screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
	}

	public class GameObject : Object {
		private readonly List<Component> components = new List<Component>();
		private bool active = true;
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only a flag is set here: no OnEnable or OnDisable is called, and coroutines started by
		/// the object's behaviours go on. Unity calls those methods and stops the behaviours'
		/// coroutines when the object is deactivated.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return null;
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Register(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public Coroutine StartCoroutine(IEnumerator routine) {
			Engine.StartCoroutine(routine);
			return new Coroutine();
		}
	}

	public class Coroutine {}
	public class WaitForEndOfFrame {}

	// A child's world position is its parent's plus its own local one.
	public class Transform : Component {
		/// <summary>
		/// Assigning parent keeps the local position, so the world position shifts with the new
		/// parent. Unity's parent setter keeps the world position instead.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		/// <summary>
		/// Rotation and the parents' scale play no part here. In Unity, the world position goes
		/// through the parents' full transform.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0f) {}
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }
		public override string ToString() { return string.Format("RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	// Art is not part of the project: every sprite is a blank placeholder, 1 x 1 world unit unless
	// made from a texture (100 pixels a unit).
	public class Sprite : Object {
		public Bounds bounds = new Bounds(Vector3.zero, new Vector3(1f, 1f, 0f));
		public Sprite(string name) { this.name = name; }
		/// <summary>
		/// The pivot is ignored and the bounds stay centred on zero. Unity places the bounds by the
		/// pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			Sprite sprite = new Sprite(texture.name ?? "texture");
			sprite.bounds = new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0f));
			return sprite;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour {
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Animator : Behaviour {
		private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public int GetInteger(string key) { return integers.TryGetValue(key, out int v) ? v : 0; }
		public void SetInteger(string key, int value) { integers[key] = value; }
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			if (AudioListener.volume > 0f) Console.WriteLine("sound: " + clip.name);
		}
	}

	// The stand-in's screen is in world units, so a screen point is already a world point. The view
	// is orthographicSize high above and below the camera and aspect times that to each side.
	public class Camera : Behaviour {
		public static Camera main;
		public float aspect = 0.5625f;
		public float orthographicSize = 5f;
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Collider2D : Behaviour {
		internal virtual bool Holds(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
		internal override bool Holds(Vector2 point) {
			Vector3 c = transform.position;
			float w = size.x * transform.localScale.x / 2f, h = size.y * transform.localScale.y / 2f;
			return Math.Abs(point.x - c.x) <= Math.Abs(w) && Math.Abs(point.y - c.y) <= Math.Abs(h);
		}
	}

	public static class Physics2D {
		/// <summary>
		/// This stub returns the first registered collider that holds the point and whose object is
		/// active. Unity picks the one with the lowest z.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point) {
			foreach (Collider2D c in Engine.colliders) {
				if (c.gameObject.activeInHierarchy && c.Holds(point)) return c;
			}
			return null;
		}
	}

	public enum KeyCode { Escape, Space, Z, LeftArrow, RightArrow }

	// Down and Up hold for the one frame the host gives them.
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, held, up;
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public static class Random {
		private static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	// Kept in memory; Save() writes them to prefs.txt in the save folder, read back at the next start.
	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		private static string File { get { return Path.Combine(Engine.saveFolder, "prefs.txt"); } }

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetString(string key, string value) { strings[key] = value; }
		public static string GetString(string key) { return strings.TryGetValue(key, out string v) ? v : string.Empty; }
		public static void DeleteAll() { ints.Clear(); strings.Clear(); }
		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in ints) lines.Add("i\t" + p.Key + "\t" + p.Value);
			foreach (KeyValuePair<string, string> p in strings) lines.Add("s\t" + p.Key + "\t" + p.Value);
			System.IO.File.WriteAllLines(File, lines);
		}
		internal static void Load() {
			DeleteAll();
			if (!System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File)) {
				string[] part = line.Split('\t', 3);
				if (part[0] == "i") ints[part[1]] = int.Parse(part[2]);
				else strings[part[1]] = part[2];
			}
		}
	}

	public static class Application {
		public static void Quit() {
			Console.WriteLine("quit");
			PlayerPrefs.Save();
			Engine.quit = true;
		}
		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
	}

	public static class Resources {
		/// <summary>
		/// Any path and type give a new sprite named after the path, never null. Unity returns null
		/// when nothing is found at the path.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return new Sprite(path); }
	}

	// What Unity's player does around the scripts: the host builds a scene after Reset, then calls
	// Frame for each frame and sets the pointer and keys.
	public static class Engine {
		public static string saveFolder;
		public static bool quit;
		// Exceptions thrown by scripts; Unity logs them and goes on with the frame, so does this.
		public static readonly List<Exception> errors = new List<Exception>();
		internal static readonly List<Collider2D> colliders = new List<Collider2D>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		private static List<Action> deferred = new List<Action>();
		private static readonly Dictionary<Type, MethodInfo[]> methods = new Dictionary<Type, MethodInfo[]>();

		public static void Reset(string folder) {
			saveFolder = folder;
			Directory.CreateDirectory(folder);
			quit = false;
			errors.Clear();
			colliders.Clear();
			behaviours.Clear();
			coroutines.Clear();
			deferred.Clear();
			Camera.main = null;
			AudioListener.volume = 1f;
			Input.down = Input.held = Input.up = false;
			Input.keysUp.Clear();
			PlayerPrefs.Load();
			Soomla.Store.SoomlaStore.Reset();
			Facebook.Unity.FB.Reset();
			StartApp.StartAppWrapper.Reset();
			Advertisements.Advertisement.Reset();
		}

		public static void Press(Vector3 position) {
			Input.mousePosition = position;
			Input.down = Input.held = true;
		}
		public static void Release() { Input.held = false; Input.up = true; }
		public static void KeyUp(KeyCode key) { Input.keysUp.Add(key); }

		internal static void Register(Component c) {
			if (c is Collider2D col) colliders.Add(col);
			// The first camera added becomes Camera.main here. Unity picks an enabled camera
			// tagged MainCamera.
			if (c is Camera cam && Camera.main == null) Camera.main = cam;
			if (c is MonoBehaviour b) behaviours.Add(b);
		}
		internal static void Defer(Action action) { deferred.Add(action); }

		internal static void StartCoroutine(IEnumerator routine) {
			if (Step(routine)) coroutines.Add(routine);
		}

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			List<Action> due = deferred;
			deferred = new List<Action>();
			foreach (Action a in due) Call(() => a());

			MonoBehaviour[] snapshot = behaviours.ToArray();
			foreach (MonoBehaviour b in snapshot) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Invoke(b, 0);
				}
			}
			foreach (MonoBehaviour b in snapshot) {
				if (b.started && b.gameObject.activeInHierarchy) Invoke(b, 1);
			}
			// WaitForEndOfFrame resumes here.
			foreach (IEnumerator routine in coroutines.ToArray()) {
				// What a coroutine yields is not looked at, so each coroutine resumes once a
				// frame, after all Updates. In Unity the yielded object decides when it resumes.
				if (!Step(routine)) coroutines.Remove(routine);
			}
			Input.down = Input.up = false;
			Input.keysUp.Clear();
		}

		private static bool Step(IEnumerator routine) {
			bool more = false;
			Call(() => more = routine.MoveNext());
			return more;
		}

		// Start and Update are private in the scripts: looked up once per type.
		private static void Invoke(MonoBehaviour b, int which) {
			Type type = b.GetType();
			if (!methods.TryGetValue(type, out MethodInfo[] found)) {
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				// Only Start and Update are ever called: Awake, OnEnable and LateUpdate never run.
				// A Start that returns IEnumerator is not run as a coroutine, unlike in Unity.
				found = new[] { type.GetMethod("Start", flags, Type.EmptyTypes), type.GetMethod("Update", flags, Type.EmptyTypes) };
				methods[type] = found;
			}
			if (found[which] != null) Call(() => found[which].Invoke(b, null));
		}

		private static void Call(Action action) {
			try {
				action();
			} catch (Exception e) {
				Exception inner = e is TargetInvocationException t ? t.InnerException : e;
				errors.Add(inner);
				Console.Error.WriteLine("error: " + inner);
			}
		}
	}
}
