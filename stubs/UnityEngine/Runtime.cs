// Stand-in for the Unity engine's runtime services: time, screen, random numbers, logging, the
// application, input, PlayerPrefs and immediate-mode GUI. What a player would see prints one line.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class HideInInspector : System.Attribute { }

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.now; } }
		internal static float deltaTime;
	}

	/// <summary>The Android player's screen.</summary>
	public static class Screen
	{
		public const int width = 1280, height = 720;
	}

	/// <summary>One seedable generator; int ranges exclude max, float ranges include it.</summary>
	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		public static float Range(float min, float max) { return min + (max - min) * generator.Next(1000001) / 1000000f; }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Handheld
	{
		public static void Vibrate() { System.Console.WriteLine("[vibrate]"); }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		/// <summary>The Android player; a test may set either.</summary>
		public static bool isEditor;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static bool CanStreamedLevelBeLoaded(string levelName) { return Engine.scenes.ContainsKey(levelName); }

		public static void Quit()
		{
			System.Console.WriteLine("[quit]");
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	public enum KeyCode { None, Backspace, Escape, Home }

	/// <summary>Set by the host for one frame.</summary>
	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
		public static bool GetKey(KeyCode k) { return key == k; }
	}

	/// <summary>Kept in memory and in the file that PLAYERPREFS names (PlayerPrefs.txt by default), read at first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string file { get { return System.Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, object> values
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split('\t');
						prefs[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
					}
				return prefs;
			}
		}

		internal static void Reload() { prefs = null; }

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : string.Empty; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in values)
				lines.Add(p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle textField = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		static HashSet<string> shown = new HashSet<string>(), drawn = new HashSet<string>();

		/// <summary>What the host typed in this frame, else the text.</summary>
		public static string TextField(Rect position, string text, int maxLength) { return Engine.typed ?? text; }

		/// <summary>Prints the text when it starts to be drawn.</summary>
		public static void Box(Rect position, string text)
		{
			if (drawn.Add(text) && !shown.Contains(text)) System.Console.WriteLine("[box] " + text);
		}

		internal static void EndFrame()
		{
			shown = drawn;
			drawn = new HashSet<string>();
		}
	}
}
