// Stand-in for the Unity engine: the built-in components and assets the scripts touch. Nothing is
// drawn or heard; each keeps the values set on it, an Animator keeps its parameters and plays the
// clips a prefab declares (with their animation events), an AudioSource plays for its clip's length.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class Font : Object { }
	public class Shader : Object
	{
		/// <summary>
		/// In this stub any name gives a new Shader; Unity's Shader.Find returns null when no
		/// shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		/// <summary>
		/// The width and height are ignored here; a Unity Texture2D takes them as its size.
		/// </summary>
		public Texture2D(int width, int height) { }
		internal Texture2D() { }
	}
	public class MovieTexture : Texture
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}
	public class Sprite : Object
	{
		public Texture2D texture;
	}
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
	}

	/// <summary>An animation event: at time in the clip, functionName is called on the Animator's object.</summary>
	[Serializable]
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public string stringParameter;
		public float floatParameter;
		public int intParameter;
	}

	/// <summary>
	/// What a trigger plays (host side, from a prefab's "clips"): a state of this length, with its
	/// events. { "trigger": "ShowAnim", "length": 0.5, "state": "Show", "events": [ { "time": 0.5, "functionName": "CanClick" } ] }
	/// A clip with no trigger is the entry state, played once when the Animator first runs.
	/// </summary>
	[Serializable]
	public class AnimatorClip
	{
		public string trigger;
		public float length;
		public string state;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

	public struct AnimatorStateInfo
	{
		internal string stateName;
		/// <summary>
		/// Only the bare state name matches here; Unity's IsName also accepts the name qualified by
		/// its layer, such as "Base Layer.Idle".
		/// </summary>
		public bool IsName(string name) { return stateName == name; }
	}

	public class Animator : Behaviour, ITicking
	{
		public List<AnimatorClip> clips = new List<AnimatorClip>();
		public float speed = 1f;
		public AnimatorUpdateMode updateMode;
		[NonSerialized] Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] AnimatorClip playing;
		[NonSerialized] float clipTime;
		[NonSerialized] bool entered;

		/// <summary>Host API, not Unity's: declares what a trigger plays.</summary>
		public void AddClip(string trigger, float length, string stateName = null, params AnimationEvent[] events)
		{
			clips.Add(new AnimatorClip { trigger = trigger, length = length, state = stateName ?? trigger, events = events });
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
			AnimatorClip c = clips.FirstOrDefault(x => x.trigger == name);
			if (c != null && isActiveAndEnabled)
			{
				parameters.Remove(name);
				playing = c;
				clipTime = 0f;
				FireEvents(-1f, 0f);
			}
		}
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		/// <summary>Host API, not Unity's: whether a trigger was set and not used by a clip or reset.</summary>
		public bool IsTriggerSet(string name) { return parameters.ContainsKey(name) && parameters[name] is bool && (bool)parameters[name]; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { stateName = playing != null ? playing.state : "Idle" };
		}

		void ITicking.Tick(float dt)
		{
			if (!enabled) return;
			if (!entered)
			{
				entered = true;
				AnimatorClip entry = clips.FirstOrDefault(x => string.IsNullOrEmpty(x.trigger));
				if (entry != null && playing == null) { playing = entry; clipTime = 0f; FireEvents(-1f, 0f); }
			}
			if (playing == null) return;
			float step = (updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
			float before = clipTime;
			clipTime += step;
			AnimatorClip c = playing;
			FireEvents(before, clipTime);
			if (playing == c && clipTime >= c.length) playing = null;
		}

		void FireEvents(float from, float to)
		{
			AnimatorClip c = playing;
			foreach (AnimationEvent e in c.events)
			{
				if (playing != c) return;
				if (e.time > from && e.time <= to || from < 0 && e.time <= 0)
				{
					// The argument is the string if one is set, else a non-zero int, else a
					// non-zero float; Unity chooses the parameter by the receiving method's
					// signature.
					object arg = e.stringParameter != null ? (object)e.stringParameter : e.intParameter != 0 ? (object)e.intParameter : e.floatParameter != 0 ? (object)e.floatParameter : null;
					Engine.SendMessage(gameObject, e.functionName, arg, true);
				}
			}
		}
	}

	public class AudioClip : Object
	{
		float clipLength;
		public float length { get { return clipLength; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, clipLength = frequency > 0 ? (float)lengthSamples / frequency : 0f };
		}
	}

	public class AudioListener : Behaviour
	{
		static float masterVolume = 1f;
		public static bool pause { get; set; }
		public static float volume { get { return masterVolume; } set { masterVolume = value; } }
	}

	/// <summary>Plays for its clip's length (silently); pausing the listener holds it unless it ignores that.</summary>
	public class AudioSource : Behaviour, ITicking
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool ignoreListenerPause;
		[NonSerialized] bool playing, paused;
		[NonSerialized] float position, delay;

		public bool isPlaying { get { return playing && !paused; } }
		public float time { get { return position; } set { position = value; } }
		public void Play() { playing = true; paused = false; position = 0f; delay = 0f; }
		public void PlayDelayed(float seconds) { Play(); delay = seconds; }
		public void Stop() { playing = false; paused = false; position = 0f; }
		public void Pause() { if (playing) paused = true; }

		void ITicking.Tick(float dt)
		{
			if (!playing || paused || AudioListener.pause && !ignoreListenerPause) return;
			if (delay > 0) { delay -= dt; return; }
			position += dt * Math.Abs(pitch);
			float len = clip != null ? clip.length : 0f;
			if (position >= len)
			{
				if (loop && len > 0) position %= len;
				else Stop();
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material((Shader)null);
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
	public class MeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
	}

	/// <summary>An orthographic camera: screen points map to the world around its position.</summary>
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float orthographicSize = 5f;
		/// <summary>
		/// Besides the MainCamera tag, this stub falls back to an object named "Main Camera";
		/// Unity's Camera.main goes by the tag alone.
		/// </summary>
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera") ?? GameObject.Find("Main Camera"); return g != null ? g.GetComponent<Camera>() : null; } }

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}
	}

	/// <summary>Particles are not simulated: a system keeps its play state, colour and the particles set on it.</summary>
	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Color32 startColor;
			public Vector3 position;
			/// <summary>
			/// Gives the start colour unchanged; Unity also applies the system's colour modules,
			/// such as colour over lifetime.
			/// </summary>
			public Color32 GetCurrentColor(ParticleSystem system) { return startColor; }
		}
		public struct EmissionModule
		{
			internal ParticleSystem owner;
			public bool enabled { get { return owner.emitting; } set { owner.emitting = value; } }
		}

		public Color startColor = Color.white;
		[NonSerialized] internal bool emitting = true;
		[NonSerialized] bool playing;
		[NonSerialized] Particle[] particles = new Particle[0];

		public bool isPlaying { get { return playing; } }
		public int particleCount { get { return particles.Length; } }
		public EmissionModule emission { get { return new EmissionModule { owner = this }; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { particles = new Particle[0]; }
		public int GetParticles(Particle[] array)
		{
			int n = Math.Min(array.Length, particles.Length);
			Array.Copy(particles, array, n);
			return n;
		}
		public void SetParticles(Particle[] array, int size) { particles = array.Take(size).ToArray(); }
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
	}

	public struct GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal;
	}
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void DrawTexture(Rect position, Texture image) { }
	}
	public class Event
	{
		public Vector2 mousePosition;
		/// <summary>
		/// Built anew on each read, holding only the mouse position with y counted down from the
		/// top; Unity's Event.current is the event being handled during OnGUI.
		/// </summary>
		public static Event current { get { return new Event { mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) }; } }
	}
}
