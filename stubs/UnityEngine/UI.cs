// Stand-in for the Unity engine: UnityEvent, the UI components and the EventSystem. A Text reports
// each change to the host; a Button's onClick, a Slider's or Toggle's onValueChanged call their
// listeners and the persistent calls a prefab wires to them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>A call wired in the inspector: a method by name on a script of the target object.</summary>
	[Serializable]
	public class PersistentCall
	{
		public GameObject target;
		public string methodName;
		public object argument;

		internal void Invoke(object dynamicArg)
		{
			if (target == null) return;
			foreach (MonoBehaviour m in target.GetComponents<MonoBehaviour>())
			{
				MethodInfo mi = m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
					.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				if (mi == null) continue;
				try { mi.Invoke(m, mi.GetParameters().Length == 0 ? null : new[] { argument ?? dynamicArg }); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				return;
			}
			Debug.LogError("Persistent call " + methodName + " has no receiver on " + target.name);
		}
	}

	[Serializable]
	public abstract class UnityEventBase
	{
		public List<PersistentCall> persistentCalls = new List<PersistentCall>();
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.Remove(call); }
		public void Invoke()
		{
			foreach (PersistentCall c in persistentCalls.ToArray()) c.Invoke(null);
			foreach (UnityAction a in listeners.ToArray())
			{
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
		public void Invoke(T0 arg)
		{
			foreach (PersistentCall c in persistentCalls.ToArray()) c.Invoke(arg);
			foreach (UnityAction<T0> a in listeners.ToArray())
			{
				try { a(arg); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		/// <summary>Host API, not Unity's: told each time a Text shows something new.</summary>
		internal static event Action<Text> Changed;
		[SerializeField] string m_Text = "";
		public Font font;
		public int fontSize = 14;

		public string text
		{
			get { return m_Text; }
			set
			{
				string v = value ?? "";
				if (v == m_Text) return;
				m_Text = v;
				if (Changed != null && gameObject != null && gameObject.activeInHierarchy) Changed(this);
			}
		}
		public float preferredWidth { get { return m_Text.Length * fontSize * 0.5f; } }
	}

	public struct Navigation
	{
		public Selectable selectOnLeft, selectOnRight;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Navigation navigation;
		public void Select()
		{
			if (EventSystems.EventSystem.current != null) EventSystems.EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}

	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		[Serializable] public class SliderEvent : UnityEvent<float> { }
		public float minValue, maxValue = 1f;
		[SerializeField] float m_Value;
		public SliderEvent onValueChanged = new SliderEvent();
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == m_Value) return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class Toggle : Selectable
	{
		[Serializable] public class ToggleEvent : UnityEvent<bool> { }
		[SerializeField] bool m_IsOn = true;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (value == m_IsOn) return;
				m_IsOn = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// The scene's EventSystem: the one current while enabled, holding the selected object. Its
	/// Update does the standalone input module's part the game uses: the Horizontal axis or the
	/// left and right arrow keys move the selection along the set navigation, Submit or Return
	/// clicks the selected button.
	/// </summary>
	public class EventSystem : MonoBehaviour
	{
		static EventSystem currentSystem;
		[NonSerialized] GameObject selected;

		public static EventSystem current
		{
			get
			{
				if (currentSystem == null)
					currentSystem = Object.FindObjectOfType<EventSystem>();
				return currentSystem;
			}
			set { currentSystem = value; }
		}
		public GameObject currentSelectedGameObject { get { return selected; } }
		public void SetSelectedGameObject(GameObject selected) { this.selected = selected; }

		void Update()
		{
			UI.Selectable s = selected != null ? selected.GetComponent<UI.Selectable>() : null;
			if (s == null || !s.isActiveAndEnabled) return;
			if (Input.GetButtonDown("Submit") || Input.GetKeyDown(KeyCode.Return))
			{
				if (s is UI.Button && s.interactable) ((UI.Button)s).onClick.Invoke();
				return;
			}
			float move = Input.GetButtonDown("Horizontal") ? Input.GetAxis("Horizontal") : 0f;
			if (Input.GetKeyDown(KeyCode.RightArrow)) move = 1f;
			if (Input.GetKeyDown(KeyCode.LeftArrow)) move = -1f;
			UI.Selectable next = move > 0f ? s.navigation.selectOnRight : move < 0f ? s.navigation.selectOnLeft : null;
			if (next != null && next.isActiveAndEnabled) selected = next.gameObject;
		}
	}
}
