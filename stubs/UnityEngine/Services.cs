// Stand-in for the engine's static services: Application, Screen, Input, Time, Debug, Random,
// SystemInfo, Resources and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public enum KeyCode { Escape, P }

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public class AsyncOperation : YieldInstruction
	{
		internal string m_Level;
		private int m_Frames;
		private const int LoadFrames = 10;

		public float progress { get { return Math.Min(1.0f, m_Frames / (float)LoadFrames); } }
		public bool isDone { get { return m_Frames >= LoadFrames; } }

		// One frame's worth of loading; true once the level is loaded.
		internal bool Advance()
		{
			m_Frames++;
			return isDone;
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static ThreadPriority backgroundLoadingPriority = ThreadPriority.BelowNormal;
		public static string absoluteURL = string.Empty;

		// The level loads over some frames; then the old scene's objects go and the host builds it.
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Host.s_LevelLoad = new AsyncOperation { m_Level = levelName };
			return Host.s_LevelLoad;
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Screen
	{
		public static int width = 576;
		public static int height = 960;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.s_Keys.Contains(key);
		}
	}

	public static class Time
	{
		public static float deltaTime = 1.0f / 60.0f;
		public static float time;
		public static int frameCount;
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Random
	{
		private static System.Random s_Random = new System.Random();

		public static int Range(int min, int max)
		{
			return s_Random.Next(min, max);
		}
	}

	public static class SystemInfo
	{
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + RuntimeInformation.FrameworkDescription; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		private static Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		// Reads the files under Resources beside the program: .json or .txt as text, a .prefab as a
		// (blank) object; null when there is none.
		public static Object Load(string path)
		{
			Object asset;
			if (s_Loaded.TryGetValue(path, out asset))
				return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".json"))
				asset = new TextAsset { name = path, text = File.ReadAllText(file + ".json") };
			else if (File.Exists(file + ".txt"))
				asset = new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
			else if (File.Exists(file + ".prefab"))
				asset = new GameObject(Path.GetFileName(path), false);
			else
				return null;
			s_Loaded[path] = asset;
			return asset;
		}

		public static Object Load(string path, Type type)
		{
			Object asset = Load(path);
			return type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public static class PlayerPrefs
	{
		private const string FileName = "playerprefs.txt";
		private static Dictionary<string, string> s_Values;

		// Kept in a file in the working folder, a line per key, so progress lasts between runs.
		private static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, string>();
					if (File.Exists(FileName))
					{
						foreach (string line in File.ReadAllLines(FileName))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								s_Values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return s_Values;
			}
		}

		internal static void Clear()
		{
			s_Values = new Dictionary<string, string>();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			string value;
			return Values.TryGetValue(key, out value) ? float.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}
	}
}
