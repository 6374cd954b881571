// Stand-in for the Unity engine: Object, GameObject, Component and Transform, with Unity's
// object model (fake null after Destroy, active in hierarchy, Find by name or path, tags).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;
		static int nextId = 1;
		readonly int id = nextId++;

		public virtual string name { get { return objName; } set { objName = value; } }
		public int GetInstanceID() { return id; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		/// <summary>
		/// Equals is plain reference equality, so a destroyed object is not Equals(null) here even
		/// though == says it is null. Unity's Equals follows the same null rule as ==.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }
		public override string ToString() { return (name ?? "") + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Instantiate(original, position, rotation); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.AllSceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T) return (T)(Object)c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isAsset;      // a prefab template outside the scene: its scripts never run
		internal string sceneName;
		Transform tr;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asAsset)
		{
			this.name = name;
			isAsset = asAsset;
			tr = new Transform();
			tr.Attach(this);
			components.Add(tr);
			if (!isAsset) Engine.AddRoot(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				if (isAsset || destroyed) return false;
				for (Transform t = tr; t != null; t = t.parentTr)
					if (!t.gameObject.activeSelfFlag) return false;
				return true;
			}
		}
		/// <summary>
		/// CompareTag and the tag field accept any string. Unity logs an error for a tag that is
		/// not defined in the project's tag list.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			bool after = activeInHierarchy;
			if (!before && after) Engine.Activate(this);
			else if (before && !after) Engine.Deactivate(this);
		}

		internal void ReplaceTransform(Transform t)
		{
			t.CopyFrom(tr);
			components[components.IndexOf(tr)] = t;
			tr = t;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform))
			{
				if (!(tr is RectTransform)) ReplaceTransform(new RectTransform());
				return tr;
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string typeName)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == typeName) return c;
			return null;
		}
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(tr, includeInactive, list, true);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> list, bool top)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy && !(top && t.gameObject.isAsset)) return;
			foreach (Component c in t.gameObject.components)
				if (!c.destroyed && c is T) list.Add((T)(object)c);
			foreach (Transform child in t.children.ToArray())
				Collect(child, includeInactive || t.gameObject.isAsset, list, false);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parentTr)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}


		public static GameObject Find(string name) { return Engine.Find(name); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.AllSceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal void Attach(GameObject g) { go = g; }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public enum Space { World, Self }

	public class Transform : Component, System.Collections.IEnumerable
	{
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal void CopyFrom(Transform o)
		{
			go = o.go; parentTr = o.parentTr; localPos = o.localPos; localRot = o.localRot; localScl = o.localScl;
			children.AddRange(o.children);
			foreach (Transform c in children) c.parentTr = this;
			if (parentTr != null) parentTr.children[parentTr.children.IndexOf(o)] = this;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value.Valid(); } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTr == null ? localScl : Vector3.Scale(parentTr.lossyScale, localScl); } }

		public Vector3 position
		{
			get { return parentTr == null ? localPos : parentTr.TransformPoint(localPos); }
			set { localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTr == null ? localRot : parentTr.rotation * localRot; }
			set { localRot = parentTr == null ? value.Valid() : (parentTr.rotation.Inverse() * value).Valid(); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = rotation.Inverse() * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public void Translate(Vector3 t, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.World ? t : rotation * t;
		}
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) { Translate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRot * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		public Transform parent { get { return parentTr; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
		public void SetAsLastSibling() { if (parentTr != null) { parentTr.children.Remove(this); parentTr.children.Add(this); } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTr) return;
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			bool wasActive = go.activeInHierarchy;
			if (parentTr != null) parentTr.children.Remove(this);
			else Engine.RemoveRoot(go);
			parentTr = ReferenceEquals(p, null) || p.destroyed ? null : p;
			if (parentTr != null) parentTr.children.Add(this);
			else if (!go.isAsset) Engine.AddRoot(go);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				Vector3 ps = parentTr == null ? Vector3.one : parentTr.lossyScale;
				localScl = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
			}
			bool nowActive = go.activeInHierarchy;
			if (!wasActive && nowActive) Engine.Activate(go);
			else if (wasActive && !nowActive) Engine.Deactivate(go);
		}

		/// <summary>Finds a child by name or by a path of names ("UI/InteractionCoords"), inactive ones too.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				t = t.children.FirstOrDefault(c => !c.destroyed && c.go.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public System.Collections.IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		/// <summary>
		/// Here anchoredPosition is just the x and y of localPosition. Unity measures it from the
		/// anchor reference point, so the two can differ there when the anchors are not centred.
		/// </summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
