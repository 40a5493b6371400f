// Stand-in for the Unity engine: GameObject, Component and Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> mComponents = new List<Component>();
		[NonSerialized] internal bool mActiveSelf = true;
		[NonSerialized] internal bool mDontDestroy;
		[NonSerialized] Transform mTransform;

		/// <summary>
		/// Any string is accepted here, while Unity throws when a tag that is not defined in its
		/// tag manager is assigned.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// This field takes any int without a check, while Unity's layers run only from 0 to 31.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			mName = name;
			EngineLoop.mObjects.Add(this);
			mTransform = (Transform)AddComponentUnawake(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (var t in components)
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = mTransform; t != null; t = t.mParent)
					if (!t.gameObject.mActiveSelf) return false;
				return !mDestroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (mActiveSelf == value) return;
			bool tbWas = activeInHierarchy;
			mActiveSelf = value;
			if (!tbWas && activeInHierarchy) EngineLoop.OnActivated(this);
			else if (tbWas && !activeInHierarchy) EngineLoop.OnDeactivated(this);
		}

		internal Component AddComponentUnawake(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.mGameObject = this;
			// Unity's serializer never leaves a serialized field of a [Serializable] class, array or list null.
			if (type.Assembly != typeof(Object).Assembly)
				foreach (var f in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
				{
					Type t = f.FieldType;
					if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(t) || t == typeof(string)) continue;
					if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
					else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(t));
				}
			mComponents.Add(c);
			if (c is Behaviour b) EngineLoop.mBehaviours.Add(b);
			return c;
		}

		public Component AddComponent(Type type)
		{
			var c = AddComponentUnawake(type);
			if (c is Behaviour b) EngineLoop.Wake(b);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (var c in mComponents) if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() { return mComponents.Where(c => !c.mDestroyed && c is T).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var tList = new List<T>();
			Collect(mTransform, tList, includeInactive);
			return tList.ToArray();
		}
		void Collect<T>(Transform t, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach (var tChild in t.mChildren) Collect(tChild, list, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = mTransform; t != null; t = t.mParent)
			{
				var c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			foreach (var tRoot in EngineLoop.Roots())
			{
				var t = FindIn(tRoot.transform, name);
				if (t != null) return t.gameObject;
			}
			return null;
		}
		static Transform FindIn(Transform t, string name)
		{
			if (!t.gameObject.mActiveSelf) return null;
			// The name is matched whole. Unity's Find resolves a path such as "Parent/Child"
			// through the hierarchy, but here that finds nothing unless an object is literally
			// named so.
			if (t.gameObject.name == name) return t;
			foreach (var tChild in t.mChildren)
			{
				var tFound = FindIn(tChild, name);
				if (tFound != null) return tFound;
			}
			return null;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
		public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }

		public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return mGameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return mGameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return mGameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return mGameObject.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		[NonSerialized] internal bool mAwoken;
		[NonSerialized] internal bool mStarted;
		bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (mAwoken && gameObject.activeInHierarchy && this is MonoBehaviour m) EngineLoop.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return mEnabled && !mDestroyed && gameObject.activeInHierarchy; } }

		internal virtual void EngineAwake() { }
		internal virtual void EngineStart() { }
	}
}
