// Stand-in for the Unity engine: the player loop. It keeps the scene's objects and runs the
// scripts' callbacks in Unity's order each frame; the host drives it through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<GameObject> deferred = new List<GameObject>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly List<Action> nextFrame = new List<Action>();
		internal static int frame;
		static int deferDepth;
		internal static bool Building { get { return deferDepth > 0; } }

		internal static void Reset()
		{
			roots.Clear(); behaviours.Clear(); pendingStart.Clear(); toDestroy.Clear(); deferred.Clear(); nextFrame.Clear();
			deferDepth = 0; frame = 0;
		}

		#region Scene objects
		internal static void AddRoot(GameObject go)
		{
			if (!roots.Contains(go)) roots.Add(go);
			if (go.sceneName == null) go.sceneName = SceneManagement.SceneManager.activeSceneName;
		}
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static List<GameObject> Roots { get { return roots; } }

		internal static IEnumerable<GameObject> AllSceneObjects()
		{
			foreach (GameObject r in roots.ToArray())
				foreach (GameObject g in Subtree(r)) yield return g;
		}
		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			if (go.destroyed) yield break;
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Subtree(c.gameObject)) yield return g;
		}

		/// <summary>GameObject.Find: a name, or a path from a root ("A/B"); only active objects.</summary>
		internal static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int i = path.IndexOf('/');
				foreach (GameObject r in roots.ToArray())
					if (r.name == path.Substring(0, i) && r.activeInHierarchy)
					{
						Transform t = r.transform.Find(path.Substring(i + 1));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			return AllSceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		#endregion

		#region Lifecycle
		/// <summary>While a scene or a copy is being built, Awake and OnEnable wait until it is whole.</summary>
		internal static void BeginDefer() { deferDepth++; }
		internal static void EndDefer()
		{
			if (--deferDepth > 0) return;
			GameObject[] list = deferred.ToArray();
			deferred.Clear();
			foreach (GameObject g in list)
				if (g.activeInHierarchy) Activate(g);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour && c.go.activeInHierarchy)
			{
				if (Building) { if (!deferred.Contains(c.go)) deferred.Add(c.go); }
				else Wake((MonoBehaviour)c);
			}
		}

		internal static void Activate(GameObject go)
		{
			if (Building) { if (!deferred.Contains(go)) deferred.Add(go); return; }
			foreach (GameObject g in Subtree(go).ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && g.activeInHierarchy) Wake((MonoBehaviour)c);
			}
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				behaviours.Add(b);
				Call(b, "Awake");
			}
			if (b.enabled && !b.enableCalled && b.go.activeInHierarchy) EnableBehaviour(b);
		}

		internal static void EnableBehaviour(MonoBehaviour b)
		{
			b.enableCalled = true;
			if (!b.started && !pendingStart.Contains(b)) pendingStart.Add(b);
			Call(b, "OnEnable");
		}

		internal static void DisableBehaviour(MonoBehaviour b)
		{
			if (!b.enableCalled) return;
			b.enableCalled = false;
			Call(b, "OnDisable");
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (GameObject g in Subtree(go).ToArray())
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || !b.awoken) continue;
					DisableBehaviour(b);
					b.StopAllCoroutines();
				}
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			// An asset, or a component on one, is quietly skipped here, whereas Unity refuses to
			// destroy an asset with Destroy and logs an error saying so.
			if (obj is GameObject && ((GameObject)obj).isAsset) return;
			if (obj is Component && ((Component)obj).go != null && ((Component)obj).go.isAsset) return;
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) Deactivate(go);
				GameObject[] all = Subtree(go).ToArray();
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
				Transform p = go.transform.parentTr;
				if (p != null) p.children.Remove(go.transform);
				else roots.Remove(go);
				foreach (GameObject g in all)
				{
					foreach (Component c in g.components) Forget(c);
					g.destroyed = true;
				}
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				// A Transform is kept without a word here; Unity also keeps it but logs an error
				// that a Transform component can't be destroyed.
				if (comp is Transform) return;
				MonoBehaviour b = comp as MonoBehaviour;
				if (b != null && b.awoken)
				{
					if (comp.go.activeInHierarchy) DisableBehaviour(b);
					b.StopAllCoroutines();
					Call(b, "OnDestroy");
				}
				comp.go.components.Remove(comp);
				Forget(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void Forget(Component c)
		{
			c.destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) { b.StopAllCoroutines(); behaviours.Remove(b); pendingStart.Remove(b); }
		}
		#endregion

		#region Frame
		internal static void Step(float dt)
		{
			frame++;
			Time.Advance(dt);
			Input.NewFrame();
			RunStarts();
			// FixedUpdate and the physics step run exactly once per Step, whatever dt is; Unity
			// runs them zero, one or several times a frame, paced by Time.fixedDeltaTime.
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b) && b.started) Call(b, "FixedUpdate");
			Physics2D.Step();
			RunStarts();
			// Input events reach the UI in the update phase, after the frame's Starts.
			foreach (Action a in nextFrame.ToArray())
			{
				nextFrame.Remove(a);
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b) && b.started) Call(b, "Update");
			RunCoroutines(false);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (Alive(b) && b.started) Call(b, "LateUpdate");
			foreach (GameObject g in AllSceneObjects().ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is ITicking && !c.destroyed) ((ITicking)c).Tick(dt);
			SceneManagement.SceneManager.Tick();
			RunCoroutines(true);
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (d.Value <= Time.time)
				{
					toDestroy.Remove(d);
					DestroyNow(d.Key);
				}
		}

		internal static void OnNextFrame(Action a) { nextFrame.Add(a); }

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.isActiveAndEnabled; }

		/// <summary>Start runs once, before the first Update, for each enabled behaviour; it may add more.</summary>
		static void RunStarts()
		{
			while (pendingStart.Count > 0)
			{
				MonoBehaviour[] list = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (MonoBehaviour b in list)
				{
					// A behaviour disabled meanwhile is queued again when it is enabled.
					if (b.started || !Alive(b)) continue;
					b.started = true;
					object r = Call(b, "Start");
					if (r is IEnumerator) b.StartCoroutine((IEnumerator)r);
				}
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.destroyed || b.coroutines.Count == 0) continue;
				foreach (Coroutine co in b.coroutines.ToArray())
					if (!co.done && (co.wait is WaitForEndOfFrame) == endOfFrame && Ready(co)) Advance(co);
			}
		}

		static bool Ready(Coroutine co)
		{
			object w = co.wait;
			if (w is WaitForEndOfFrame) return true;
			if (frame <= co.waitFrame) return false;
			if (w is WaitForSeconds) return Time.time >= co.until;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		/// <summary>Runs a coroutine to its next yield; a yielded IEnumerator runs nested.</summary>
		internal static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e);
					co.Stop();
					return;
				}
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.Stop(); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator && !(y is Coroutine)) { co.stack.Push((IEnumerator)y); continue; }
				co.wait = y;
				co.waitFrame = frame;
				if (y is WaitForSeconds) co.until = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}
		#endregion

		#region Calls by name
		internal static MethodInfo FindMethod(Type t, string name, int maxParams = 1)
		{
			string key = t.FullName + "." + name + "/" + maxParams;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
			{
				m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= maxParams)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				if (m != null) break;
			}
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a message method by name; an exception is logged and the others go on.</summary>
		internal static object Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name, name == "Awake" || name == "Start" || name == "Update" ? 0 : 1);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static void SendMessage(GameObject go, string name, object value, bool require)
		{
			if (!go.activeInHierarchy) return;
			bool found = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.destroyed || FindMethod(b.GetType(), name) == null) continue;
				found = true;
				Call(b, name, value);
			}
			if (!found && require) Debug.LogError("SendMessage " + name + " has no receiver!");
		}
		#endregion
	}

	/// <summary>Components that move on by themselves each frame (Animator, AudioSource).</summary>
	internal interface ITicking { void Tick(float dt); }
}
