// Stand-in for the Unity engine: assets and media components (TextAsset, Sprite, AudioClip, AudioSource, TextMesh, Animator), scenes, events and Social.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string mText;
		public TextAsset(string text) { mText = text; }
		public string text { get { return mText; } }
	}

	public class Sprite : Object { }

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Only runs the constructor; Unity's CreateInstance also calls the new instance's Awake
		/// and OnEnable.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
	}

	public class AudioClip : Object
	{
		public int samples;
		public int frequency;
		public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }
		/// <summary>
		/// Channels and stream are dropped, so unlike Unity's AudioClip this one keeps no channel
		/// count.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { mName = name, samples = lengthSamples, frequency = frequency };
		}
	}

	/// <summary>What it plays goes to the device log by clip name, unless muted.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		bool mMute;
		/// <summary>Unmuted while it loops on, it is heard again.</summary>
		public bool mute
		{
			get { return mMute; }
			set
			{
				if (mMute && !value && loop && isPlaying && clip != null) DeviceLog.Write("Music: " + clip.name);
				mMute = value;
			}
		}
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			if (!mute) DeviceLog.Write((loop ? "Music: " : "Sound: ") + clip.name);
		}
		/// <summary>
		/// volumeScale, like volume and pitch, changes nothing, since playback here is only a log
		/// line.
		/// </summary>
		public void PlayOneShot(AudioClip pClip, float volumeScale = 1f)
		{
			if (pClip != null && !mute) DeviceLog.Write("Sound: " + pClip.name);
		}
		public void Stop() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public struct AnimatorStateInfo { }

	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	/// <summary>Enters its one state at its first frame, which gives its state behaviours OnStateEnter.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public StateMachineBehaviour[] stateBehaviours = new StateMachineBehaviour[0];

		internal override void EngineStart()
		{
			foreach (var b in stateBehaviours) EngineLoop.Guard(() => b.OnStateEnter(this, new AnimatorStateInfo(), 0));
		}
		/// <summary>Ends playback of recorded frames; nothing is recorded here, so the state goes on.</summary>
		public void StopPlayback() { }
	}

	public static class Social
	{
		/// <summary>
		/// Starts null, so the members below throw until a platform is assigned; Unity's
		/// Social.Active falls back to a default platform instead.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.Analytics
{
	/// <summary>The engine's own analytics; the game reports through Firebase instead.</summary>
	public static class Analytics { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name { get; }
		public Scene(string sceneName) { name = sceneName; }
	}

	public static class SceneManager
	{
		internal static Scene mActive;
		public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() { return mActive; }
		/// <summary>Takes effect at the start of the next frame, as Unity's does.</summary>
		public static void LoadScene(string sceneName) { EngineLoop.mPendingScene = sceneName; }
		internal static void RaiseLoaded() { sceneLoaded?.Invoke(mActive, LoadSceneMode.Single); }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	/// <summary>Persistent calls (target, method, argument) are copied with Instantiate; runtime listeners are not.</summary>
	public abstract class UnityEventBase
	{
		internal class PersistentCall { public Object mTarget; public string mMethod; public object mArgument; }
		[NonSerialized] internal List<PersistentCall> mPersistent = new List<PersistentCall>();

		public void AddPersistentListener(Object target, string methodName, object argument = null)
		{
			mPersistent.Add(new PersistentCall { mTarget = target, mMethod = methodName, mArgument = argument });
		}

		internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
		{
			var tCopy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (var c in mPersistent)
				tCopy.mPersistent.Add(new PersistentCall
				{
					mTarget = map.TryGetValue(c.mTarget, out var t) ? t : c.mTarget,
					mMethod = c.mMethod,
					mArgument = c.mArgument is Object o && map.TryGetValue(o, out var a) ? a : c.mArgument
				});
			return tCopy;
		}

		protected void InvokePersistent(object[] eventArgs)
		{
			foreach (var c in mPersistent.ToArray())
			{
				if (Object.IsNull(c.mTarget)) continue;
				MethodInfo m = c.mTarget.GetType().GetMethod(c.mMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				object[] tArgs = m.GetParameters().Length == 0 ? null : c.mArgument != null ? new[] { c.mArgument } : eventArgs;
				m.Invoke(c.mTarget, tArgs);
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		[NonSerialized] readonly List<UnityAction> mListeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { mListeners.Add(call); }
		public void Invoke()
		{
			InvokePersistent(new object[0]);
			foreach (var l in mListeners.ToArray()) l();
		}
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		[NonSerialized] readonly List<UnityAction<T0>> mListeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { mListeners.Add(call); }
		public void Invoke(T0 arg0)
		{
			InvokePersistent(new object[] { arg0 });
			foreach (var l in mListeners.ToArray()) l(arg0);
		}
	}
}
