// Stand-in for the Unity 4 engine's UnityEngine, not Unity itself: only the members that src/, example/
// and tests/ call. As renderer and mixer it prints one line for each visible or audible change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public override string ToString() => name;
	}

	public class Texture2D : Object {}

	public class AudioClip : Object {}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool self = true;
		public readonly Transform transform;

		/// <summary>
		/// Joins the loaded scene; one made while the game runs is shown as made.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
			Engine.Show(name + " made");
		}

		/// <summary>
		/// The object's own flag; a child of a hidden object is hidden with it (activeInHierarchy).
		/// </summary>
		public bool active
		{
			get => self;
			set { if (self != value) Engine.Show(name + (value ? " shown" : " hidden")); self = value; }
		}

		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		public Component AddComponent(string className) => Add((Component)Activator.CreateInstance(
			AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null)));

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Calls the method, public or private, on each component that has it, as Unity does.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			bool received = false;
			foreach (var c in components.ToList())
				received |= Engine.Call(c, method, value);
			if (!received) Engine.Show("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>
		/// As in Unity 4: the object's active flag.
		/// </summary>
		public bool active { get => gameObject.active; set => gameObject.active = value; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 eulerAngles;

		public void Rotate(float x, float y, float z)
		{
			var e = eulerAngles;
			eulerAngles = new Vector3((e.x + x) % 360, (e.y + y) % 360, (e.z + z) % 360);
			if (x != 0 || y != 0 || z != 0) Engine.Show(gameObject.name + " turned to " + eulerAngles);
		}
	}

	public class GUITexture : Component
	{
		Texture2D shown;
		public Rect pixelInset;

		public Texture2D texture
		{
			get => shown;
			set { if (shown != value) Engine.Show(gameObject.name + " texture " + value); shown = value; }
		}

		public bool HitTest(Vector2 point) => pixelInset.Contains(point);
	}

	public class GUIText : Component
	{
		string shown;

		public string text
		{
			get => shown;
			set { if (shown != value) Engine.Show(gameObject.name + " text \"" + value + "\""); shown = value; }
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (!isPlaying) Engine.Show(gameObject.name + " plays " + clip);
			isPlaying = true;
		}

		public void Stop()
		{
			if (isPlaying) Engine.Show(gameObject.name + " stops " + clip);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volume = 1) => Engine.Show(gameObject.name + " plays " + clip + " once");
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// What the host feeds for one frame.
	/// </summary>
	public static class Input
	{
		internal static KeyCode? down;
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode key) => down == key;
	}

	/// <summary>
	/// Kept in a plain text file, KEY=VALUE a line, so that a second start sees what the first stored.
	/// PLAYERPREFS_FILE names it.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");

		static Dictionary<string, int> Read() => File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		/// <summary>
		/// The host loads the level at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) => Engine.pending = name;

		public static void LoadLevel(int index) => Engine.pending = Engine.levels[index];

		public static void OpenURL(string url) => Engine.Show("open " + url);

		public static void Quit()
		{
			if (!Engine.quit) Engine.Show("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>
		/// Each frame lasts a tenth of a second of real time.
		/// </summary>
		public static float deltaTime => 0.1f * timeScale;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Show("log: " + message);
	}
}
