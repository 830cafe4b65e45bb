// Stand-in for the Unity engine (not Unity's code): the player loop, time, input, scene loading and
// saved preferences, driven by a host (example/ or the tests) instead of a device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's part: the loaded scene's objects and coroutines, run one frame at a time.</summary>
	public static class Engine
	{
		/// <summary>Set by the host: builds scene i from the game's classes when it is loaded.</summary>
		public static Action<int> buildScene;
		/// <summary>The loaded scene's objects, in the order that they were made.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<IEnumerator> routines = new List<IEnumerator>();
		internal static int levelToLoad = -1;

		/// <summary>Awake and Start for new scripts, Update for all, then the coroutines; a load waits
		/// for the frame's end.</summary>
		public static void Frame()
		{
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in Running())
				if (!b.started) {
					b.started = true;
					Call(b, "Awake");
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in Running())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call(b, "Update");
			foreach (IEnumerator routine in routines.ToArray()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if ((wait == null || wait.until <= Time.now) && !routine.MoveNext())
					routines.Remove(routine);
			}
			Input.Clear();
			if (levelToLoad >= 0)
				Load(levelToLoad);
		}

		/// <summary>Replaces the scene: its objects and coroutines are gone and the host builds the new one.</summary>
		public static void Load(int level)
		{
			levelToLoad = -1;
			objects.Clear();
			routines.Clear();
			Application.loadedLevel = level;
			buildScene(level);
		}

		/// <summary>A fresh start, for the tests that share these statics.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			levelToLoad = -1;
			Time.timeScale = 1;
			Time.now = 0;
			Input.Clear();
			Input.mousePosition = new Vector3(0, 0, 0);
			PlayerPrefs.Load(null);
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.quitRequested = false;
			AudioListener.volume = 1;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && o.activeInHierarchy)
						running.Add((MonoBehaviour)c);
			return running;
		}

		internal static void Start(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add(routine);
		}

		/// <summary>Calls a script's method by name, private ones too, as Unity calls its messages.</summary>
		internal static object Call(object target, string methodName, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		internal static double now;

		/// <summary>Frames of 1/60 s of game time, scaled.</summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	/// <summary>Waits for scaled game time, so a timeScale of 0 stalls it.</summary>
	public class WaitForSeconds
	{
		internal readonly double until;

		public WaitForSeconds(float seconds)
		{
			until = Time.now + seconds;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform;
		/// <summary>Set by Quit; the host ends the run.</summary>
		public static bool quitRequested;

		public static void LoadLevel(int index)
		{
			Engine.levelToLoad = index;
		}

		/// <summary>No browser here: prints the address.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("[open] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			quitRequested = true;
		}
	}

	public enum KeyCode { Escape, Return }

	/// <summary>Set by the host; the button and the key last one frame, the key down and up in it.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static string key;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseButtonDown;
		}

		public static bool GetKeyDown(string name)
		{
			return string.Equals(key, name, StringComparison.OrdinalIgnoreCase);
		}

		public static bool GetKeyUp(KeyCode code)
		{
			return GetKeyDown(code.ToString());
		}

		internal static void Clear()
		{
			mouseButtonDown = false;
			key = null;
		}
	}

	/// <summary>Kept in memory; where the host names a file of "key value" lines, read from it and
	/// written to it by Save.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) {
					int space = line.LastIndexOf(' ');
					if (space > 0)
						values[line.Substring(0, space)] = int.Parse(line.Substring(space + 1));
				}
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			if (file == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + " " + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
