/*
 * Takes no time and fires its callback at most once each time it is started, when driven with
 * progress 1.
 */
using System;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Takes no time; calls its function once when reached.
	/// </summary>
	public class CCallFunc : CAction
	{
		#region Private Variables
		private Action mCallBack;
		private bool mbCalled;
		#endregion

		public static CCallFunc CallBackWith(Action pCallBack)
		{
			CCallFunc cCallFunc = new CCallFunc();
			cCallFunc.mCallBack = pCallBack;
			return cCallFunc;
		}

		public override void StartAction()
		{
			base.StartAction();
			mbCalled = false;
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			// Below 1 nothing fires; mbCalled stops repeats, for example in a spawn, which hands a
			// zero-length child 1 on every frame.
			if (pfProgress < 1f || mbCalled)
				return;
			mbCalled = true;
			if (mCallBack != null)
				mCallBack();
		}
	}
}
