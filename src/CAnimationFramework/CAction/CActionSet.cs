using System;
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// One main action run by CSharedActionsHandler in the given update and time mode; onDone is
	/// called when the main action finishes (not when the set is stopped).
	/// </summary>
	public class CActionSet
	{
		#region Private Variables
		private CAction mMainAction;
		private Action mOnDone;
		private eActionUpdateMode mUpdateMode;
		private eActionTimeMode mTimeMode;
		private float mfElapsed;
		private bool mbStarted;
		#endregion

		#region Properties
		public eActionUpdateMode UpdateMode { get { return mUpdateMode; } }
		public eActionTimeMode TimeMode { get { return mTimeMode; } }
		#endregion

		#region Create
		public static CActionSet CreateWithMainAction(CAction pMainAction, Action pOnDone, eActionUpdateMode pUpdateMode, eActionTimeMode pTimeMode)
		{
			CActionSet cSet = new CActionSet();
			cSet.mMainAction = pMainAction;
			cSet.mOnDone = pOnDone;
			cSet.mUpdateMode = pUpdateMode;
			cSet.mTimeMode = pTimeMode;
			return cSet;
		}
		#endregion

		#region Driven by CSharedActionsHandler
		/// <summary>
		/// Makes the next Step start the main action afresh.
		/// </summary>
		public void Restart()
		{
			mbStarted = false;
			mfElapsed = 0f;
		}

		public bool IsTargetAlive()
		{
			return mMainAction != null && mMainAction.IsTargetAlive();
		}

		/// <summary>
		/// Advances the main action by pfDelta seconds; true once it has finished.
		/// </summary>
		public bool Step(float pfDelta)
		{
			if (!mbStarted)
			{
				mbStarted = true;
				mfElapsed = 0f;
				mMainAction.StartAction();
			}
			mfElapsed += pfDelta;
			float fDuration = mMainAction.Duration;
			float fProgress = fDuration > 0f ? Mathf.Min(mfElapsed / fDuration, 1f) : 1f;
			mMainAction.UpdateWithProgress(fProgress);
			if (fProgress < 1f)
				return false;
			mMainAction.FinishAction();
			return true;
		}

		public void CallOnDone()
		{
			if (mOnDone != null)
				mOnDone();
		}
		#endregion
	}
}
