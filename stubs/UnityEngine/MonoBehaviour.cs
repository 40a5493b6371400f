// Stand-in for the Unity engine: MonoBehaviour with Invoke and coroutines.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float mSeconds;
		public WaitForSeconds(float seconds) { mSeconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal string mName;
		internal System.Collections.Generic.Stack<IEnumerator> mStack = new System.Collections.Generic.Stack<IEnumerator>();
		internal float mResumeAt = -1f;
		internal int mResumeFrame;
		internal Coroutine mWaitFor;
		internal bool mbDone;

		/// <summary>Runs the routine to its next yield; false once it has ended or was stopped.</summary>
		internal bool Step()
		{
			while (!mbDone)
			{
				var tTop = mStack.Peek();
				if (!tTop.MoveNext())
				{
					mStack.Pop();
					if (mStack.Count == 0) mbDone = true;
					continue;
				}
				object y = tTop.Current;
				mResumeAt = -1f; mWaitFor = null;
				if (y is WaitForSeconds w) { mResumeAt = Time.time + w.mSeconds; return true; }
				if (y is IEnumerator e) { mStack.Push(e); continue; }
				if (y is Coroutine c) { mWaitFor = c; return true; }
				mResumeFrame = Time.frameCount + 1;
				return true;
			}
			return false;
		}

		internal bool Due()
		{
			if (mWaitFor != null) return mWaitFor.mbDone;
			if (mResumeAt >= 0f) return Time.time >= mResumeAt - 1e-5f;
			return Time.frameCount >= mResumeFrame;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal override void EngineAwake() { EngineLoop.Send(this, "Awake"); if (enabled) EngineLoop.Send(this, "OnEnable"); }
		internal override void EngineStart() { EngineLoop.Send(this, "Start"); }

		public static void print(object message) { Debug.Log(message); }

		#region Invoke
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineLoop.mInvokes.Add(new EngineLoop.PendingInvoke { mTarget = this, mMethod = methodName, mDue = Time.time + time, mRepeat = repeatRate });
		}
		public void CancelInvoke() { EngineLoop.mInvokes.RemoveAll(i => i.mTarget == (object)this); }
		public void CancelInvoke(string methodName) { EngineLoop.mInvokes.RemoveAll(i => i.mTarget == (object)this && i.mMethod == methodName); }
		#endregion

		#region Coroutines
		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo tMethod = EngineLoop.FindMethod(GetType(), methodName, 0);
			return Begin((IEnumerator)tMethod.Invoke(this, null), methodName);
		}
		/// <summary>
		/// The routine starts even when the object is inactive, while Unity refuses to start a
		/// coroutine on an inactive GameObject and logs an error instead.
		/// </summary>
		Coroutine Begin(IEnumerator routine, string methodName)
		{
			var c = new Coroutine { mOwner = this, mName = methodName };
			c.mStack.Push(routine);
			EngineLoop.mCoroutines.Add(c);
			if (!c.Step()) EngineLoop.mCoroutines.Remove(c);
			return c;
		}
		public void StopCoroutine(string methodName) { Stop(c => c.mName == methodName); }
		public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
		void Stop(Predicate<Coroutine> match)
		{
			foreach (var c in EngineLoop.mCoroutines.ToArray())
				if (c.mOwner == (object)this && match(c)) { c.mbDone = true; EngineLoop.mCoroutines.Remove(c); }
		}
		#endregion
	}
}
