// Stand-in for the Unity engine: Object, with Unity's null for destroyed objects, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		[NonSerialized] internal bool mDestroyed;
		[NonSerialized] internal string mName = "";

		public virtual string name { get { return mName; } set { mName = value; } }

		internal static bool IsNull(Object o) { return (object)o == null || o.mDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool tbA = IsNull(a), tbB = IsNull(b);
			if (tbA || tbB) return tbA && tbB;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		#region Instantiate
		public static Object Instantiate(Object original) { return Clone(original, null, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject tSource = original is Component c ? c.gameObject : original as GameObject;
			// Anything other than a GameObject or a component is copied shallowly here, sharing
			// every reference with the source and keeping its name. Unity's Instantiate copies its
			// serialized fields and appends "(Clone)" to the name.
			if (tSource == null) return (Object)original.MemberwiseClone();
			var tMap = new Dictionary<Object, Object>();
			EngineLoop.mLoadDepth++;
			GameObject tClone;
			try
			{
				tClone = CloneObject(tSource, tMap);
				foreach (var tPair in tMap)
					if (tPair.Key is Component && !(tPair.Key is Transform)) CopyFields(tPair.Key, tPair.Value, tMap);
				tClone.name = tSource.name + "(Clone)";
				if (parent != null) tClone.transform.SetParent(parent, false);
				if (placed) { tClone.transform.position = position; tClone.transform.rotation = rotation; }
			}
			finally { EngineLoop.EndLoad(); }
			return original is Component ? tMap[original] : tClone;
		}

		static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
		{
			var tGo = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			tGo.mActiveSelf = source.mActiveSelf;
			tGo.tag = source.tag;
			tGo.layer = source.layer;
			map[source] = tGo;
			map[source.transform] = tGo.transform;
			CopyFields(source.transform, tGo.transform, map);
			foreach (var tComp in source.mComponents)
			{
				if (tComp is Transform) continue;
				var tCopy = tGo.AddComponentUnawake(tComp.GetType());
				map[tComp] = tCopy;
				if (tCopy is Behaviour b) EngineLoop.Wake(b);
			}
			foreach (var tChild in source.transform.mChildren.ToArray())
			{
				var tChildClone = CloneObject(tChild.gameObject, map);
				tChildClone.transform.SetParent(tGo.transform, false);
			}
			return tGo;
		}

		/// <summary>Copies what Unity would serialize: public and [SerializeField] fields of scripts, every field of engine types.</summary>
		internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			bool tbEngine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					bool tbEngineField = t.Assembly == typeof(Object).Assembly;
					if (!tbEngine || !tbEngineField)
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) return map.TryGetValue(o, out var tMapped) ? tMapped : o;
			if (v is UnityEventBase e) return e.CloneFor(map);
			if (v is Array a)
			{
				var tArr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) tArr.SetValue(CopyValue(a.GetValue(i), map), i);
				return tArr;
			}
			Type tType = v.GetType();
			if (v is IList l && tType.IsGenericType)
			{
				var tList = (IList)Activator.CreateInstance(tType);
				foreach (var tItem in l) tList.Add(CopyValue(tItem, map));
				return tList;
			}
			if (v is AnimationCurve curve) return new AnimationCurve((Keyframe[])curve.keys.Clone());
			if (tType.IsValueType) return v;
			if (tType.IsDefined(typeof(SerializableAttribute), false) && tType.GetConstructor(Type.EmptyTypes) != null)
			{
				object tCopy = Activator.CreateInstance(tType);
				foreach (var f in tType.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (!f.IsInitOnly) f.SetValue(tCopy, CopyValue(f.GetValue(v), map));
				return tCopy;
			}
			// A field holding an instance of a class without [Serializable] ends up sharing the
			// source's instance. Unity does not serialize such fields, so its clone keeps whatever
			// the new component's constructor or field initialiser set.
			return v;
		}
		#endregion

		#region Destroy
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineLoop.mPendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject tGo = target is Component c ? c.gameObject : target as GameObject;
			// Here the whole hierarchy's root is kept. Unity applies DontDestroyOnLoad only to
			// root GameObjects or components on them, and only warns for a child.
			if (tGo != null) tGo.transform.root.gameObject.mDontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var tGo in EngineLoop.mObjects)
				if (!tGo.mDestroyed && tGo.activeInHierarchy)
				{
					var tComp = tGo.GetComponent<T>();
					if (tComp != null) return tComp;
				}
			return null;
		}
		#endregion
	}
}
