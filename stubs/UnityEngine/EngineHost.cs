// Stand-in for the Unity engine: the host's side, not Unity's API. The start and the tests register
// the scenes, load the first one, step frames, hold or press the input devices, click UI buttons by
// their object's name and read the log and the texts shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>Every line written with Debug.Log and its kin, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		public static event Action<string> LogWritten;
		/// <summary>Told when a Text on an active object shows something new.</summary>
		public static event Action<Text> TextChanged;
		/// <summary>Told when a scene has been built and woken.</summary>
		public static event Action<string> SceneLoaded;
		internal static void SceneBuilt(string sceneName) { if (SceneLoaded != null) SceneLoaded(sceneName); }

		static EngineHost()
		{
			Debug.Written += s => { Log.Add(s); if (LogWritten != null) LogWritten(s); };
			Text.Changed += t => { if (TextChanged != null) TextChanged(t); };
		}

		public static void RegisterScene(string sceneName, Action build) { SceneManager.builders[sceneName] = build; }

		/// <summary>Loads a scene at once, replacing the scenes before it (the first scene of a start).</summary>
		public static void LoadScene(string sceneName) { SceneManager.Build(sceneName, LoadSceneMode.Single); }

		/// <summary>Runs one frame that lasts dt seconds of real time.</summary>
		public static void Step(float dt) { Engine.Step(dt); }

		/// <summary>Runs frames of dt seconds until the given real time has passed or the condition holds.</summary>
		public static bool Run(float seconds, Func<bool> until = null, float dt = 1f / 30f)
		{
			for (float t = 0; t < seconds; t += dt)
			{
				if (until != null && until()) return true;
				Step(dt);
			}
			return until != null && until();
		}

		/// <summary>Holds (or lets go of) an axis or button, such as "Horizontal" at -1 or "Interact".</summary>
		public static void Hold(string control, float value = 1f) { Input.Set(control, value != 0f, value); }
		public static void Release(string control) { Input.Set(control, false, 0f); }
		public static void HoldKey(KeyCode key, bool down = true) { Input.Set(Input.Key(key), down, 1f); }
		public static void HoldMouseButton(int button, bool down = true) { Input.Set(Input.Mouse(button), down, 1f); }
		public static void SetMousePosition(Vector3 screenPosition) { Input.mousePosition = screenPosition; }

		/// <summary>Holds a control for one frame, then lets go and runs one more frame.</summary>
		public static void Press(string control, float value = 1f, float dt = 1f / 30f)
		{
			Hold(control, value); Step(dt);
			Release(control); Step(dt);
		}
		public static void PressKey(KeyCode key, float dt = 1f / 30f)
		{
			HoldKey(key); Step(dt);
			HoldKey(key, false); Step(dt);
		}

		/// <summary>The active scene object of this name, or null.</summary>
		public static GameObject Find(string name) { return Engine.Find(name); }

		/// <summary>
		/// Clicks an active, interactable Button on an object of this name (or path end, "Holder/Btn");
		/// false if there is none. The click lands in the next frame, after its Starts, as the
		/// EventSystem's would.
		/// </summary>
		public static bool Click(string objectName)
		{
			Button b = Named(objectName).Select(g => g.GetComponent<Button>()).FirstOrDefault(x => x != null && x.enabled && x.interactable);
			if (b == null) return false;
			Engine.OnNextFrame(() => { if (b != null && b.isActiveAndEnabled && b.interactable) b.onClick.Invoke(); });
			Step(1f / 30f);
			return true;
		}

		/// <summary>Sets a Slider's value or a Toggle's state on an object of this name, as a player would.</summary>
		public static bool SetValue(string objectName, float value)
		{
			GameObject g = Named(objectName).FirstOrDefault(x => x.GetComponent<Slider>() != null || x.GetComponent<Toggle>() != null);
			if (g == null) return false;
			Engine.OnNextFrame(() =>
			{
				if (g.GetComponent<Slider>() != null) g.GetComponent<Slider>().value = value;
				else g.GetComponent<Toggle>().isOn = value != 0f;
			});
			Step(1f / 30f);
			return true;
		}

		static IEnumerable<GameObject> Named(string name)
		{
			return Engine.AllSceneObjects().Where(g => g.activeInHierarchy && (name.Contains("/") ? ("/" + PathOf(g.transform)).EndsWith("/" + name) : g.name == name));
		}

		/// <summary>The texts now shown: every Text on an active object, by its path.</summary>
		public static IEnumerable<KeyValuePair<string, string>> VisibleTexts()
		{
			return Engine.AllSceneObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.GetComponents<Text>()).Where(t => t.enabled && t.text.Length > 0)
				.Select(t => new KeyValuePair<string, string>(PathOf(t.transform), t.text));
		}

		public static string PathOf(Transform t)
		{
			return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
		}

		/// <summary>Quits as Unity does when the program closes: OnApplicationQuit on every script, then each object disabled.</summary>
		public static void Quit()
		{
			foreach (GameObject g in Engine.AllSceneObjects().ToArray())
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
					if (b.awoken) Engine.Call(b, "OnApplicationQuit");
			foreach (GameObject g in Engine.Roots.ToArray())
				if (g.activeInHierarchy) Engine.Deactivate(g);
		}

		/// <summary>Empties the scene and sets time, input, physics and preferences back to a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Engine.Roots.ToArray()) Engine.DestroyNow(g);
			Engine.Reset();
			SceneManager.Reset();
			Time.Reset();
			Input.Reset();
			Physics2D.Reset();
			PlayerPrefs.Reset();
			AudioListener.pause = false;
			AudioListener.volume = 1f;
			QualitySettings.vSyncCount = 0;
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
			Log.Clear();
		}
	}
}
