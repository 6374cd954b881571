// Stand-in for the Unity engine: time, input, the log, the application and player settings.
// Time and input move only when the host steps a frame or sets a device (see EngineHost).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// realtimeSinceStartup here grows only by the dt each stepped frame passes to Advance,
		/// unlike Unity, where it follows the wall clock whether or not frames run.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value < 0 ? 0 : value; } }

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * scale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset() { scale = 1f; time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0f; }
	}

	public enum KeyCode { None = 0, Return = 13, U = 117, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, F9 = 290 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; public Vector2 position; }

	/// <summary>
	/// Axes, buttons and keys as the host holds them. An axis and the button of the same name are one
	/// control; a Down is true only in the frame its press starts.
	/// </summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>(), wasHeld = new HashSet<string>();
		static readonly HashSet<string> setHeld = new HashSet<string>();

		internal static void Set(string control, bool down, float axis)
		{
			axes[control] = down ? axis : 0f;
			if (down) setHeld.Add(control); else setHeld.Remove(control);
		}
		internal static void NewFrame()
		{
			wasHeld.Clear();
			wasHeld.UnionWith(held);
			held.Clear();
			held.UnionWith(setHeld);
		}
		internal static void Reset() { axes.Clear(); held.Clear(); wasHeld.Clear(); setHeld.Clear(); mousePosition = Vector3.zero; }
		static bool Down(string c) { return held.Contains(c) && !wasHeld.Contains(c); }
		static bool Up(string c) { return !held.Contains(c) && wasHeld.Contains(c); }
		internal static string Key(KeyCode k) { return "key:" + k; }
		internal static string Mouse(int b) { return "mouse:" + b; }

		public static float GetAxis(string axisName) { float v; return held.Contains(axisName) && axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetButtonDown(string buttonName) { return Down(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return Down(Key(key)); }
		public static bool GetMouseButtonDown(int button) { return Down(Mouse(button)); }
		public static bool GetMouseButtonUp(int button) { return Up(Mouse(button)); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return held.Any(c => !wasHeld.Contains(c)); } }
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// touchCount is fixed at 0 in this stub, unlike Unity, which counts the touches currently
		/// on the screen.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
	}

	public static class Debug
	{
		internal static event Action<string> Written;
		static void Write(string s) { if (Written != null) Written(s); }
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception e) { Write("Exception: " + e); }
	}

	public enum RuntimePlatform { WindowsPlayer = 2, LinuxPlayer = 13, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		/// <summary>The folder named by UNITY_PERSISTENT_DATA_PATH, else one under the user's data folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p))
					p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameData");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		/// <summary>
		/// isEditor is always false and platform always LinuxPlayer in this stub, whatever machine
		/// runs it, unlike Unity, which reports where the player is running.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 in this stub, unlike Unity, which reports the actual
		/// screen or window.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		// Unity keeps the screen mode between runs in its preferences.
		public static bool fullScreen
		{
			get { return PlayerPrefs.GetInt("Screenmanager Is Fullscreen mode") == 1; }
			set { PlayerPrefs.SetInt("Screenmanager Is Fullscreen mode", value ? 1 : 0); }
		}
	}

	public enum CursorLockMode { None, Locked, Confined }
	public static class Cursor
	{
		public static bool visible { get; set; }
		public static CursorLockMode lockState { get; set; }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}

	/// <summary>Preferences kept in PlayerPrefs.txt under persistentDataPath; Save writes them.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int i = line.IndexOf('=');
							if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return values;
			}
		}
		internal static void Reset() { values = null; }

		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string s; float f;
			return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0)
		{
			string s; int i;
			return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Caching
	{
		/// <summary>
		/// CleanCache deletes nothing in this stub and always returns true, unlike Unity, which
		/// clears its asset cache.
		/// </summary>
		public static bool CleanCache() { return true; }
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled }

	/// <summary>Analytics stand-in: each custom event is written to the log with its data.</summary>
	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
		{
			string data = eventData == null ? "" : string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
			Debug.Log("Analytics event " + customEventName + " {" + data + "}");
			return AnalyticsResult.Ok;
		}
	}
}
