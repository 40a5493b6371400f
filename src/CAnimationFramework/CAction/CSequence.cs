/*
 * Plays child actions one after another under a single progress value. The parent's progress
 * becomes elapsed time across the summed durations. miCurrent, mbCurrentStarted and mfCurrentStart
 * track which child is running and when it began. Each child is started only when it is reached
 * and finished once the time passes its end.
 */
using System.Collections.Generic;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Runs its actions in turn; each one starts (and captures its start values) when reached.
	/// </summary>
	public class CSequence : CAction
	{
		#region Private Variables
		private List<CAction> mActions = new List<CAction>();
		private int miCurrent;
		private bool mbCurrentStarted;
		private float mfCurrentStart;
		#endregion

		#region Create
		public static CSequence SequenceWithActions(params CAction[] pActions)
		{
			CSequence cSequence = new CSequence();
			foreach (CAction cAction in pActions)
			{
				if (cAction != null)
					cSequence.mActions.Add(cAction);
			}
			return cSequence;
		}
		#endregion

		#region CAction
		public override float Duration
		{
			get
			{
				float fDuration = 0f;
				foreach (CAction cAction in mActions)
					fDuration += cAction.Duration;
				return fDuration;
			}
		}

		public override void StartAction()
		{
			base.StartAction();
			miCurrent = 0;
			mbCurrentStarted = false;
			mfCurrentStart = 0f;
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			// For children lasting 1 s and 2 s (3 s in all), progress 0.5 gives fTime 1.5. The
			// first child gets 1.5, so it finishes and mfCurrentStart becomes 1. The second child
			// then gets (1.5 - 1) / 2 = 0.25.
			float fTime = pfProgress * Duration;
			while (miCurrent < mActions.Count)
			{
				CAction cAction = mActions[miCurrent];
				if (!mbCurrentStarted)
				{
					mbCurrentStarted = true;
					cAction.StartAction();
				}
				float fDuration = cAction.Duration;
				// Progress at or above 1 completes every remaining child in the same call; a
				// zero-length child completes as soon as it is reached.
				float fLocal = (pfProgress >= 1f || fDuration <= 0f) ? 1f : (fTime - mfCurrentStart) / fDuration;
				if (fLocal < 1f)
				{
					cAction.UpdateWithProgress(fLocal);
					return;
				}
				cAction.UpdateWithProgress(1f);
				cAction.FinishAction();
				mfCurrentStart += fDuration;
				miCurrent++;
				mbCurrentStarted = false;
			}
		}

		public override void FinishAction()
		{
			// Completes what an ease curve ending short of 1 left unfinished.
			if (miCurrent < mActions.Count)
				UpdateWithProgress(1f);
			base.FinishAction();
		}

		public override bool IsTargetAlive()
		{
			for (int i = miCurrent; i < mActions.Count; i++)
			{
				if (!mActions[i].IsTargetAlive())
					return false;
			}
			return true;
		}
		#endregion
	}
}
