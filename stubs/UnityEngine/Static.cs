// Stand-in for the Unity engine's static services (UnityEngine, UnityEngine.SceneManagement): the
// application and its levels, time, input, screen, saved settings, logging, quality, gravity, vibration.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Static engine services keep plain values that Host sets and resets. LoadLevel only records
	/// the wanted scene in Host.pendingLoad, and Host loads it after the frame's destroys.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		// Loads at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLoad = name; }

		public static void LoadLevel(int index) { Host.pendingLoad = index; }

		public static void OpenURL(string url)
		{
			Host.openedURLs.Add(url);
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Host.now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}

	// Saved settings, kept in memory.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary and are lost with the process, unlike Unity, which
		/// writes PlayerPrefs to storage.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.log.Add("" + message);
			Console.WriteLine(message);
		}
	}

	public static class QualitySettings
	{
		internal static int level;

		public static void SetQualityLevel(int index) { level = index; }

		public static int GetQualityLevel() { return level; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	public static class Handheld
	{
		public static void Vibrate() { Host.vibrations++; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
