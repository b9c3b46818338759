// Stand-in for the Unity engine, which is not on these machines and is not rebuilt: its frame
// loop, clock, saved settings and scene loading, as far as the project's code calls them.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// The engine's own part, which no script calls: Play runs frames of 1/60 s. Each frame starts
	/// the scripts not yet started, updates them, runs the delayed calls that have come due, calls
	/// LateUpdate and then carries out the destroys.
	/// </summary>
	public static class Engine {
		internal class Invocation {
			public MonoBehaviour behaviour;
			public string methodName;
			public double time;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<Object> destroys = new List<Object> ();
		internal static double time;

		public static void Play (float seconds)
		{
			for (int frame = 0; frame < System.Math.Round (seconds * 60); frame++)
				Frame ();
		}

		static void Frame ()
		{
			Time.deltaTime = Time.timeScale / 60;
			time += Time.deltaTime;
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ()) {
				foreach (Component component in go.components) {
					if (component is MonoBehaviour)
						scripts.Add ((MonoBehaviour)component);
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (!script.started && Running (script)) {
					script.started = true;
					script.Call ("Start", null);
				}
			}
			Send (scripts, "Update");
			for (Invocation due = Due (); due != null; due = Due ()) {
				invokes.Remove (due);
				due.behaviour.Call (due.methodName, null);
			}
			Send (scripts, "LateUpdate");
			foreach (Object obj in destroys.ToArray ()) {
				if (obj is GameObject && !obj.destroyed) {
					((GameObject)obj).transform.SetParent (null);
					Remove ((GameObject)obj);
				}
			}
			destroys.Clear ();
		}

		static bool Running (MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Send (List<MonoBehaviour> scripts, string methodName)
		{
			foreach (MonoBehaviour script in scripts) {
				if (script.started && Running (script))
					script.Call (methodName, null);
			}
		}

		static Invocation Due ()
		{
			Invocation due = null;
			foreach (Invocation invocation in invokes) {
				if (invocation.time <= time && (due == null || invocation.time < due.time))
					due = invocation;
			}
			return due;
		}

		internal static void Remove (GameObject go)
		{
			go.destroyed = true;
			foreach (Component component in go.components)
				component.destroyed = true;
			objects.Remove (go);
			invokes.RemoveAll (invocation => invocation.behaviour.gameObject == go);
			foreach (Transform child in go.transform)
				Remove (child.gameObject);
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application {
		public static int loadedLevel { get; private set; }

		/// <summary>
		/// Unloads the scene, its objects and their pending calls, and records the level asked for;
		/// there are no scene files to load.
		/// </summary>
		public static void LoadLevel (int index)
		{
			foreach (GameObject go in Engine.objects.ToArray ()) {
				if (!go.destroyed)
					Engine.Remove (go);
			}
			Engine.destroys.Clear ();
			loadedLevel = index;
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return prefs.ContainsKey (key) ? (int)prefs [key] : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			prefs [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			prefs [key] = value;
		}

		public static void DeleteAll ()
		{
			prefs.Clear ();
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	/// <summary>
	/// Writes to standard error, as the engine keeps its log apart from what the player sees.
	/// </summary>
	public static class Debug {
		public static void Log (object message)
		{
			System.Console.Error.WriteLine (message);
		}
	}
}
