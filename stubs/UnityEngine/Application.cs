// Stand-in for the engine's application services: Application, Time, PlayerPrefs, Debug, Screen,
// SystemInfo and Physics. The platform is the OS X player the program targets.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1 }

	public static class Application
	{
		/// <summary>
		/// Always OSXPlayer in this stub, whereas Unity reports the platform the player actually
		/// runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.OSXPlayer; } }
		public static string dataPath { get { return Host.dataPath; } }
		public static bool isLoadingLevel { get { return Host.loadingLevel; } }
		public static string loadedLevelName { get; private set; }

		/// <summary>Every root object not kept by DontDestroyOnLoad goes; the level is loaded by the next frame.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.LoadLevel();
		}

		public static void Quit() { Host.Quit(); }

		public static void CancelQuit() { Host.quitCancelled = true; }

		/// <summary>
		/// Only logs the address here, whereas Unity opens it in the default browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}

	public static class Time
	{
		static Stopwatch clock = Stopwatch.StartNew();

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class PlayerPrefs
	{
		internal static string file;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) Open(Path.Combine(Host.dataPath, "PlayerPrefs.txt"));
				return values;
			}
		}

		// One preference a line: the key, a tab, the value; backslashes and line ends escaped.
		internal static void Open(string path)
		{
			file = path;
			values = new Dictionary<string, string>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t"); }

		static string Unescape(string s)
		{
			System.Text.StringBuilder b = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					b.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
				}
				else b.Append(s[i]);
			}
			return b.ToString();
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetString(string key, string value) { Values[key] = value; }

		public static int GetInt(string key)
		{
			int v;
			return HasKey(key) && int.TryParse(Values[key], out v) ? v : 0;
		}

		/// <summary>
		/// A value stored with SetInt comes back here as its digits, whereas Unity keeps each key's
		/// type and returns the default for a string read of an int key.
		/// </summary>
		public static string GetString(string key) { return HasKey(key) ? Values[key] : ""; }

		public static void Save()
		{
			Dictionary<string, string> all = Values;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, all.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)).ToArray());
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 unless code assigns them here, whereas Unity reports the real
		/// window size and does not let them be assigned.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen;
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
		public static bool supportsRenderTextures { get { return true; } }
		public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}
}
