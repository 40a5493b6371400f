// Stand-in for the Unity engine: the player loop the host calls once a frame, message dispatch, scene loads and destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>What a device would show or sound, in one log the host prints.</summary>
	public static class DeviceLog
	{
		public static readonly List<string> Lines = new List<string>();
		public static void Write(string line) { Lines.Add(line); }
	}

	public static class EngineLoop
	{
		internal class PendingInvoke { public MonoBehaviour mTarget; public string mMethod; public float mDue; public float mRepeat; }

		internal static List<GameObject> mObjects = new List<GameObject>();
		internal static List<Behaviour> mBehaviours = new List<Behaviour>();
		internal static List<PendingInvoke> mInvokes = new List<PendingInvoke>();
		internal static List<Coroutine> mCoroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> mPendingDestroys = new List<KeyValuePair<Object, float>>();
		internal static List<Behaviour> mAwakeQueue = new List<Behaviour>();
		internal static int mLoadDepth;
		internal static string mPendingScene;
		static float mFixedAccumulator;
		static readonly Dictionary<(Type, string, int), MethodInfo> mMethodCache = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>Set by Application.Quit: the host ends its loop.</summary>
		public static bool QuitRequested { get; internal set; }

		public static bool SceneLoadPending { get { return mPendingScene != null; } }
		public static IEnumerable<GameObject> Roots() { return mObjects.Where(g => !g.mDestroyed && g.transform.mParent == null).ToArray(); }
		public static IEnumerable<GameObject> AllObjects() { return mObjects.Where(g => !g.mDestroyed).ToArray(); }

		#region Messages
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var tKey = (type, name, argCount);
			if (mMethodCache.TryGetValue(tKey, out var tFound)) return tFound;
			MethodInfo tBest = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && tBest == null; t = t.BaseType)
			{
				var tMethods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name).ToArray();
				tBest = tMethods.FirstOrDefault(m => m.GetParameters().Length == argCount) ?? tMethods.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			mMethodCache[tKey] = tBest;
			return tBest;
		}

		/// <summary>Calls a message method found by name, with or without its parameter; a throw is logged as Unity does.</summary>
		public static void Send(MonoBehaviour target, string method, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), method, args.Length);
			if (m == null) return;
			Guard(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : args));
		}

		/// <summary>Runs script code; like Unity, a throw is logged and the loop goes on.</summary>
		public static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				DeviceLog.Write("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
			}
		}

		static bool Live(Behaviour b) { return !b.mDestroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Broadcast(string method)
		{
			foreach (var b in mBehaviours.ToArray())
				if (b is MonoBehaviour m && b.mStarted && Live(b)) Send(m, method);
		}
		#endregion

		#region Awake and activation
		internal static void Wake(Behaviour b)
		{
			if (mLoadDepth > 0) { mAwakeQueue.Add(b); return; }
			if (b.mAwoken || b.mDestroyed || !b.gameObject.activeInHierarchy) return;
			b.mAwoken = true;
			b.EngineAwake();
		}

		internal static void EndLoad()
		{
			if (--mLoadDepth > 0) return;
			var tQueue = mAwakeQueue.ToArray();
			mAwakeQueue.Clear();
			foreach (var b in tQueue) Wake(b);
		}

		internal static void OnActivated(GameObject go)
		{
			foreach (var b in go.GetComponentsInChildren<Behaviour>()) Wake(b);
		}

		internal static void OnDeactivated(GameObject go)
		{
			foreach (var c in mCoroutines.ToArray())
				if (c.mOwner.gameObject.transform.IsChildOf(go.transform)) { c.mbDone = true; mCoroutines.Remove(c); }
		}
		#endregion

		#region Destroy
		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go)
			{
				foreach (Transform tChild in go.transform) DestroyNow(tChild.gameObject);
				foreach (var c in go.mComponents.ToArray()) DestroyComponent(c);
				go.mDestroyed = true;
				if (go.transform.mParent != null) go.transform.mParent.mChildren.Remove(go.transform);
				mObjects.Remove(go);
			}
			else if (obj is Component c) DestroyComponent(c);
			else obj.mDestroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.mDestroyed) return;
			if (c is MonoBehaviour m && m.mAwoken) Send(m, "OnDestroy");
			c.mDestroyed = true;
			if (c is Behaviour b) mBehaviours.Remove(b);
			mInvokes.RemoveAll(i => i.mTarget == (object)c);
			mCoroutines.RemoveAll(k => k.mOwner == (object)c);
			if (!(c is Transform)) c.gameObject.mComponents.Remove(c);
		}

		static void RunDestroys()
		{
			var tDue = mPendingDestroys.Where(p => p.Value <= Time.time + 1e-5f).ToArray();
			foreach (var p in tDue) { mPendingDestroys.Remove(p); DestroyNow(p.Key); }
		}
		#endregion

		#region The frame
		/// <summary>One frame of the player loop, as the engine runs it, with this frame's unscaled delta time.</summary>
		public static void Frame(float dt)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;

			if (mPendingScene != null) LoadPendingScene();
			RunStarts();

			// There is no cap like Unity's Time.maximumDeltaTime: a long frame runs every fixed
			// step it owes, so dt 0.1 with fixedDeltaTime 0.02 gives five FixedUpdates.
			mFixedAccumulator += Time.deltaTime;
			float tFrameDelta = Time.deltaTime;
			while (mFixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
			{
				mFixedAccumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.deltaTime = tFrameDelta;
			}

			RunStarts();
			Broadcast("Update");
			RunInvokes();
			RunCoroutines();
			Broadcast("LateUpdate");
			RunDestroys();
			Input.EndFrame();
		}

		static void RunStarts()
		{
			// Behaviours created during a Start begin in a further pass, up to ten passes; any
			// still unstarted wait for the next RunStarts call, and Broadcast skips them until
			// then, whereas Unity starts every behaviour before its first Update.
			for (int tiPass = 0; tiPass < 10; tiPass++)
			{
				var tPending = mBehaviours.Where(b => !b.mStarted && b.mAwoken && Live(b)).ToArray();
				if (tPending.Length == 0) return;
				foreach (var b in tPending)
				{
					if (b.mStarted || !Live(b)) continue;
					b.mStarted = true;
					b.EngineStart();
				}
			}
		}

		static void RunInvokes()
		{
			foreach (var i in mInvokes.Where(i => i.mDue <= Time.time + 1e-5f).ToArray())
			{
				if (!mInvokes.Contains(i)) continue;
				if (i.mRepeat > 0f) i.mDue += i.mRepeat; else mInvokes.Remove(i);
				if (Object.IsNull(i.mTarget)) { mInvokes.Remove(i); continue; }
				Send(i.mTarget, i.mMethod);
			}
		}

		static void RunCoroutines()
		{
			foreach (var c in mCoroutines.ToArray())
			{
				if (c.mbDone || !c.Due()) continue;
				if (Object.IsNull(c.mOwner) || !c.mOwner.gameObject.activeInHierarchy) { mCoroutines.Remove(c); continue; }
				bool tbAlive = true;
				Guard(() => tbAlive = c.Step());
				if (!tbAlive || c.mbDone) { c.mbDone = true; mCoroutines.Remove(c); }
			}
		}

		static void LoadPendingScene()
		{
			string tScene = mPendingScene;
			mPendingScene = null;
			foreach (var tRoot in Roots())
				if (!tRoot.mDontDestroy) DestroyNow(tRoot);
			SceneManager.mActive = new Scene(tScene);
			// Nothing is built from scene data here: only what sceneLoaded handlers create fills
			// the new scene, and any Wake during those handlers is queued until EndLoad, whereas
			// Unity loads the scene's saved objects and awakes them before sceneLoaded.
			mLoadDepth++;
			try { Guard(SceneManager.RaiseLoaded); }
			finally { EndLoad(); }
		}

		#endregion
	}
}
