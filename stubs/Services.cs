// Stand-in for Unity's static services (Time, Input, PlayerPrefs, Application, Debug, Screen):
// time runs on Host's fixed step, input is what the host set for the frame, PlayerPrefs live in
// a plain text file in the working folder, and a log line goes to standard output.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return Host.frame * 0.02f; } }
		public static float timeSinceLevelLoad { get { return time - Host.loadTime; } }
	}

	public enum KeyCode { A, D, S, W, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool mouse0;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];

		public static int touchCount { get { return touchList.Length; } }

		public static Touch GetTouch(int index)
		{
			return touchList[index];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouse0;
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetButton(string buttonName)
		{
			return buttonName == "Jump" && keys.Contains(KeyCode.Space);
		}

		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal")
				return Key(KeyCode.D, KeyCode.RightArrow) - Key(KeyCode.A, KeyCode.LeftArrow);
			if (axisName == "Vertical")
				return Key(KeyCode.W, KeyCode.UpArrow) - Key(KeyCode.S, KeyCode.DownArrow);
			return 0;
		}

		static float Key(KeyCode a, KeyCode b)
		{
			return keys.Contains(a) || keys.Contains(b) ? 1 : 0;
		}

		internal static void Clear()
		{
			mouse0 = false;
			touchList = new Touch[0];
		}
	}

	// One "key=value" line a key in PlayerPrefs.txt, read on every call so that an edit shows.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] pair = line.Split('=');
					if (pair.Length == 2 && int.TryParse(pair[1].Trim(), out int value))
						prefs[pair[0].Trim()] = value;
				}
			return prefs;
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in prefs)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Host.LoadAtEndOfFrame(name);
		}

		public static void LoadLevelAsync(string name)
		{
			Host.LoadAtEndOfFrame(name);
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}
