// Stand-in for Unity's static services: Time, Input (set by the host), Screen (800x480),
// Application, PlayerPrefs (kept in PlayerPrefs.txt in the working folder) and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.clock; } }
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
	}

	/// <summary>The host sets the state; mouseDown and keyDown last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool mouseDown;
		public static KeyCode keyDown;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		/// <summary>
		/// This is always empty here, whereas Unity lists the current frame's touches.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		internal static void EndFrame()
		{
			mouseDown = false;
			keyDown = KeyCode.None;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}

		public static void LoadLevelAsync(string name)
		{
			Engine.pendingScene = name;
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = System.IO.File.Exists(File)
						? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int v;
			return Values.TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// The file is written on every SetInt here, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or quitting.
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		/// <summary>Draws only in the editor's scene view, which is not here.</summary>
		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}
}
