// Stand-in for the Unity engine (its 4.x API), which cannot be had here: only the members the game's
// scripts call, plus Engine, the frame loop a host drives. Nothing is drawn: what a player would see
// and hear is printed on standard output, one line on each change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMin => x;
		public float xMax => x + width;
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public bool Intersects(Bounds b) =>
			Math.Abs(center.x - b.center.x) <= (size.x + b.size.x) / 2 &&
			Math.Abs(center.y - b.center.y) <= (size.y + b.size.y) / 2 &&
			Math.Abs(center.z - b.center.z) <= (size.z + b.size.z) / 2;
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at the 720 by 1280 design size, so AppController's getMWidth and getMHeight return
		/// their argument unchanged; in Unity these report the device's screen.
		/// </summary>
		public static int width = 720, height = 1280;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>Holds what the host set for this frame: the touches, or a mouse button press. As on a
	/// device, a first touch that begins is also a press of mouse button 0 at its position.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool mouseDown;
		static Vector3 mouse;
		public static Vector3 mousePosition { get => touchCount > 0 ? touches[0].position : mouse; set => mouse = value; }
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && (mouseDown || touchCount > 0 && touches[0].phase == TouchPhase.Began);
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void OpenURL(string url) => Engine.Say("open " + url);
	}

	public static class AndroidJNI
	{
		/// <summary>
		/// Attaches nothing and returns 0; in Unity this attaches the thread to the Java VM.
		/// </summary>
		public static int AttachCurrentThread() => 0;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Say(message.ToString());
		public static void LogError(object message) => Engine.Say(message.ToString());
	}

	/// <summary>An orthographic camera whose view centre is at position.</summary>
	public class Camera
	{
		public static Camera main = new Camera();
		public Vector3 position;
		public float orthographicSize = 6.4f;
		float Unit => 2 * orthographicSize / Screen.height;
		public Vector3 ScreenToWorldPoint(Vector3 p) =>
			new Vector3(position.x + (p.x - Screen.width / 2f) * Unit, position.y + (p.y - Screen.height / 2f) * Unit, position.z);
		public Vector3 WorldToScreenPoint(Vector3 p) =>
			new Vector3(Screen.width / 2f + (p.x - position.x) / Unit, Screen.height / 2f + (p.y - position.y) / Unit, 0);
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point) =>
			Engine.objects.Where(o => o.activeSelf).Select(o => o.collider2D).FirstOrDefault(c => c != null && c.enabled && c.Contains(point));
	}

	public class Object
	{
		public string name;
		internal bool destroyed;
		/// <summary>
		/// Only the true and false operators treat a destroyed object as gone. Unity also overloads
		/// == so that a destroyed object equals null, which this stub does not.
		/// </summary>
		public static bool operator true(Object o) => o is not null && !o.destroyed;
		public static bool operator false(Object o) => o is null || o.destroyed;
		/// <summary>
		/// Destroys at once, where Unity waits until the end of the current frame. A component
		/// given here is left alone, where Unity removes it.
		/// </summary>
		public static void Destroy(Object o) => Engine.Destroy(o);
		/// <summary>
		/// Throws for a component, where Unity keeps the component's object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
	}

	public class Transform
	{
		public Vector3 position;
	}

	public class GameObject : Object
	{
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public Renderer renderer => GetComponent<Renderer>();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (active) Engine.Awake(c);
			return c;
		}

		/// <summary>Awakes the scripts of an object first shown; calls OnDisable on hiding.</summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Say(name + (value ? " shown" : " hidden"));
			foreach (var c in components.ToArray())
			{
				// No OnEnable is called on showing, where Unity calls it on each enabled script.
				if (value) Engine.Awake(c);
				else Engine.Call(c, "OnDisable");
			}
		}

		/// <summary>Calls the method, public or not, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var c in components.ToArray()) received |= Engine.Call(c, methodName, value);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider2D collider2D => gameObject.collider2D;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Coroutine { owner = this, routine = routine });
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A box collider the size of its object's sprite.</summary>
	public class Collider2D : Behaviour
	{
		internal bool Contains(Vector2 p)
		{
			var b = renderer.bounds;
			return Math.Abs(p.x - b.center.x) <= b.size.x / 2 && Math.Abs(p.y - b.center.y) <= b.size.y / 2;
		}
	}

	public class Renderer : Component
	{
		Material m;
		public Material material => m ??= new Material { owner = gameObject.name };
		/// <summary>Empty, at the origin, while the object is hidden.</summary>
		public Bounds bounds => gameObject.active ? new Bounds(transform.position, (this as SpriteRenderer)?.sprite?.size ?? default(Vector2)) : default(Bounds);
	}

	public class SpriteRenderer : Renderer
	{
		Sprite s;
		public Sprite sprite
		{
			get => s;
			set { if (s != value) Engine.Say(gameObject.name + " sprite " + value?.name); s = value; }
		}
	}

	public class Sprite : Object
	{
		/// <summary>Width and height in world units.</summary>
		public Vector2 size;
	}

	public class Material
	{
		internal string owner;
		Color c = Color.white;
		public Color color
		{
			get => c;
			set { if (c != value) Engine.Say(owner + " colour " + value); c = value; }
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; a source that does not loop stops playing after it.</summary>
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		float endsAt;
		public bool isPlaying => playing && (loop || Time.time < endsAt);

		public void Play()
		{
			playing = true;
			endsAt = Time.time + clip.length;
			Engine.Say(gameObject.name + " plays " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying) Engine.Say(gameObject.name + " stops " + clip.name);
			playing = false;
		}
	}

	public class Animator : Behaviour
	{
		float s = 1;
		public float speed
		{
			get => s;
			set { if (s != value) Engine.Say(gameObject.name + " animation speed " + value); s = value; }
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			func(id);
			return clientRect;
		}

		/// <summary>The scroll position, clamped to what the content can scroll.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) =>
			new Vector2(Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width)),
						Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height)));

		public static void EndScrollView() { }

		/// <summary>
		/// Never reports a press; in Unity it returns true in the frame its button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) => false;
	}

	/// <summary>
	/// The engine's frame loop, driven by the host: Start registers the scene builder and loads
	/// scene 0; each Frame runs Start and Update, the coroutines, OnGUI, then a pending scene load.
	/// </summary>
	public static class Engine
	{
		internal class Coroutine
		{
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal float resumeAt;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static Action<int> sceneBuilder;
		static bool building;
		static int frame;
		internal static int pending = -1;

		internal static void Say(string line)
		{
			if (!building) Console.WriteLine(line);
		}

		/// <summary>Clears every object and the clock, then builds scene 0 with the given builder.</summary>
		public static void Start(Action<int> builder)
		{
			foreach (var o in objects.ToArray()) Destroy(o);
			coroutines.Clear();
			frame = 0;
			Time.time = 0;
			Time.deltaTime = 1 / 30f;
			Input.touches = new Touch[0];
			Input.mouseDown = false;
			sceneBuilder = builder;
			Load(0);
		}

		public static void Frame()
		{
			Time.time = ++frame / 30f;
			foreach (var b in Live())
			{
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
				if (Alive(b)) Call(b, "Update");
			}
			foreach (var c in coroutines.ToArray())
				if (Alive(c.owner) && Time.time >= c.resumeAt) Step(c);
			foreach (var b in Live()) Call(b, "OnGUI");
			if (pending >= 0)
			{
				var level = pending;
				foreach (var o in objects.ToArray()) if (!o.kept) Destroy(o);
				Load(level);
			}
		}

		static bool Alive(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.active && b.enabled;

		static IEnumerable<MonoBehaviour> Live() =>
			objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(Alive);

		static void Load(int level)
		{
			pending = -1;
			building = true;
			sceneBuilder(level);
			building = false;
			Application.loadedLevel = level;
			Say("scene " + level + " loaded");
			foreach (var o in objects.ToArray())
				if (o.active) foreach (var c in o.components.ToArray()) Awake(c);
		}

		internal static void Awake(Component c)
		{
			if (building || c is not MonoBehaviour b || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void Destroy(Object o)
		{
			if (o is not GameObject g || g.destroyed) return;
			if (g.active) foreach (var c in g.components) Call(c, "OnDisable");
			foreach (var a in g.components.OfType<AudioSource>()) a.Stop();
			g.destroyed = true;
			objects.Remove(g);
			coroutines.RemoveAll(c => c.owner.gameObject == g);
		}

		internal static void Step(Coroutine c)
		{
			coroutines.Remove(c);
			if (!c.routine.MoveNext()) return;
			c.resumeAt = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
			coroutines.Add(c);
		}

		/// <summary>Calls a script's method by name, as the engine does; an exception is logged.</summary>
		internal static bool Call(Component c, string method, object arg = null)
		{
			if (c is not MonoBehaviour b || !b.awoken) return false;
			var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
