// Stand-in for the Unity 4 engine (UnityEngine.dll): Application, Screen, Input, Resources,
// PlayerPrefs, Debug, GUI and Social, fed and read by EngineHost.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum SystemLanguage { English, Spanish, Catalan, Basque }

	public enum KeyCode { None, Escape, Space, LeftArrow, RightArrow }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return false; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				// Every language other than these three maps to English here, while Unity reports
				// the device language from a much longer enum.
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "es": return SystemLanguage.Spanish;
					case "ca": return SystemLanguage.Catalan;
					case "eu": return SystemLanguage.Basque;
					default: return SystemLanguage.English;
				}
			}
		}

		/// <summary>The scene changes at the end of the current frame.</summary>
		public static void LoadLevel(string name) { EngineHost.pendingLevel = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Console.WriteLine("[Application] Quit");
			EngineHost.quit = true;
		}

		public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url + " (no browser here)"); }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			mouseDown = false;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Code(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Code(name)); }

		internal static KeyCode Code(string name)
		{
			switch (name)
			{
				case "escape": return KeyCode.Escape;
				case "space": return KeyCode.Space;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				// Unknown names give KeyCode.None and so read as not pressed; Unity throws
				// ArgumentException for a key name it does not know.
				default: return KeyCode.None;
			}
		}
	}

	public static class Resources
	{
		/// <summary>The prefab template registered under that path, or null.</summary>
		public static Object Load(string path)
		{
			GameObject template;
			return EngineHost.templates.TryGetValue(path, out template) ? template : null;
		}

		/// <summary>Sprites are blank placeholders named after the path: the art is missing.</summary>
		public static T Load<T>(string path) where T : Object
		{
			// A Sprite comes back for any path, even one with no asset, where Unity returns null.
			if (typeof(T) == typeof(Sprite)) return (T)(Object)new Sprite { name = path.Substring(path.LastIndexOf('/') + 1) };
			return Load(path) as T;
		}
	}

	/// <summary>Kept in memory and, when the host names a file, written through to it.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		internal static string file;

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value; Save(); }
		public static void DeleteKey(string key) { values.Remove(key); Save(); }

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
			}
		}

		static void Save()
		{
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "string") + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class GUI
	{
		public static bool enabled = true;
	}

	/// <summary>Every call goes to the active platform.</summary>
	public static class Social
	{
		/// <summary>
		/// This is null until the host assigns a platform, so every Social call throws before then;
		/// Unity supplies a default platform.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
