// Stand-in for the Unity engine: Object.Instantiate and Unity's serialization rules. A copy of a
// hierarchy takes its components' serialized field values; references inside the copied hierarchy
// point at the copies, references outside it stay as they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (ReferenceEquals(original, null) || original.destroyed)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original is GameObject ? (GameObject)original : original is Component ? ((Component)original).go : null;
			if (srcGo == null)
			{
				// Any object not on a GameObject is copied with MemberwiseClone, so non-serialized
				// fields are copied too and reference fields stay shared; Unity's Instantiate
				// copies only the object's serialized data.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			Engine.BeginDefer();
			try
			{
				GameObject dst = CopyTree(srcGo, null, map);
				dst.name = srcGo.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> p in map.ToArray())
					if (p.Key is Component && !(p.Key is Transform))
						CopyFields(p.Key, p.Value, map);
				if (position.HasValue) dst.transform.position = position.Value;
				if (rotation.HasValue) dst.transform.rotation = rotation.Value;
				if (dst.activeInHierarchy) Engine.Activate(dst);
				return map[original];
			}
			finally { Engine.EndDefer(); }
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.activeSelfFlag = src.activeSelfFlag;
			if (src.transform is RectTransform)
			{
				RectTransform r = (RectTransform)src.transform, d = new RectTransform();
				dst.ReplaceTransform(d);
				d.sizeDelta = r.sizeDelta; d.anchorMin = r.anchorMin; d.anchorMax = r.anchorMax; d.pivot = r.pivot;
			}
			Transform t = dst.transform;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			if (parent != null)
			{
				Engine.RemoveRoot(dst);
				t.parentTr = parent;
				parent.children.Add(t);
			}
			map[src] = dst;
			map[src.transform] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.Attach(dst);
				dst.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) CopyTree(child.gameObject, t, map);
			return dst;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, 0));
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
		}

		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null)
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : o;
			}
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || t.Assembly == engine && t.IsValueType) return v;
			if (depth > 7) return null;
			if (t.IsArray)
			{
				Array a = (Array)v;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), t.GetElementType(), map, depth + 1), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) n.Add(CopyValue(e, t.GetGenericArguments()[0], map, depth + 1));
				return n;
			}
			if (!IsSerializableType(t)) return t.IsValueType ? v : null;
			object copy = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			foreach (FieldInfo f in SerializedFields(t))
				f.SetValue(copy, CopyValue(f.GetValue(v), f.FieldType, map, depth + 1));
			return copy;
		}

		static bool IsSerializableType(Type t)
		{
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		/// <summary>
		/// The fields Unity keeps: a script's public fields and [SerializeField] ones of a type it can
		/// store (no jagged or multi-dimensional arrays, dictionaries or delegates); an engine
		/// component keeps all of its own state.
		/// </summary>
		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] res;
			if (fieldCache.TryGetValue(type, out res)) return res;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type k = type; k != null && k != typeof(Object) && k != typeof(object); k = k.BaseType)
			{
				if (k == typeof(Component) || k == typeof(Behaviour) || k == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false)) continue;
					if (k.Assembly == engine) { list.Add(f); continue; }
					if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
					if (StorableType(f.FieldType)) list.Add(f);
				}
			}
			res = list.ToArray();
			fieldCache[type] = res;
			return res;
		}

		static bool StorableType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && StorableType(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && StorableType(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t.Assembly == engine && t.IsValueType || IsSerializableType(t);
		}

		/// <summary>
		/// What Unity's loading does to a script: a stored array, list, string or serializable class
		/// is never null after a scene or prefab is read.
		/// </summary>
		internal static void Normalize(Component c)
		{
			if (c.GetType().Assembly == engine) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
				else if (!typeof(Object).IsAssignableFrom(t) && IsSerializableType(t) && t.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(t));
			}
		}
	}
}
