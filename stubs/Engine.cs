// Stand-in for the Unity engine's own part of a frame, driven by a host program (example/): it loads a
// scene that the host builds, calls Awake, Start, Update and the mouse messages, and prints what the
// screen and speakers show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// The scenes in build order, and what makes each one's objects; both set by the host.
		/// </summary>
		public static string[] levels;
		public static Action<string> build;
		public static bool quit;
		internal static string pending;
		static bool loading;

		internal static void Show(string line)
		{
			if (!loading) Console.WriteLine(line);
		}

		internal static bool Call(Component c, string method, object value = null)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			return m != null;
		}

		static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> objects) =>
			objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(c => c.gameObject.activeInHierarchy);

		static void Begin(MonoBehaviour c)
		{
			if (c.started) return;
			c.started = true;
			Call(c, "Start");
		}

		public static void Load(string level)
		{
			Show("load level " + level);
			GameObject.scene.Clear();
			loading = true;
			try { build(level); } finally { loading = false; }
			foreach (var c in Behaviours(GameObject.scene)) Call(c, "Awake");
			// The first frame's Starts, before any input reaches the scene.
			foreach (var c in Behaviours(GameObject.scene)) Begin(c);
		}

		/// <summary>
		/// One frame with this input; a level asked for during it is loaded at its end.
		/// </summary>
		public static void Frame(Touch[] touches = null, KeyCode? key = null)
		{
			Input.touches = touches ?? new Touch[0];
			Input.down = key;
			foreach (var c in Behaviours(GameObject.scene))
			{
				Begin(c);
				Call(c, "Update");
			}
			Input.touches = new Touch[0];
			Input.down = null;
			var level = pending;
			pending = null;
			if (level != null) Load(level);
		}

		/// <summary>
		/// Sends OnMouseEnter, OnMouseExit or OnMouseUp to the active object of that name.
		/// </summary>
		public static void Mouse(string name, string message)
		{
			var o = GameObject.Find(name);
			if (o == null) return;
			foreach (var c in Behaviours(new[] { o })) Call(c, message);
		}
	}
}
