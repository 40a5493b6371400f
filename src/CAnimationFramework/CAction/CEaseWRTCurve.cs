/*
 * Reshapes an inner action's timing with an AnimationCurve. It forwards start, finish, duration
 * and the target check, so the handler and the containers treat it exactly like the inner action.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Drives the inner action with curve.Evaluate(progress) instead of the plain progress.
	/// </summary>
	public class CEaseWRTCurve : CAction
	{
		#region Private Variables
		private CAction mInnerAction;
		private AnimationCurve mCurve;
		#endregion

		public static CEaseWRTCurve EaseWith(CAction pAction, AnimationCurve pCurve)
		{
			CEaseWRTCurve cEase = new CEaseWRTCurve();
			cEase.mInnerAction = pAction;
			cEase.mCurve = pCurve;
			return cEase;
		}

		#region CAction
		public override float Duration { get { return mInnerAction.Duration; } }

		public override void StartAction()
		{
			base.StartAction();
			mInnerAction.StartAction();
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			// For example, a curve that maps 0.5 to 1.1 carries a CTransformTo past its end value;
			// without a curve the progress passes through unchanged.
			mInnerAction.UpdateWithProgress(mCurve != null ? mCurve.Evaluate(pfProgress) : pfProgress);
		}

		public override void FinishAction()
		{
			base.FinishAction();
			mInnerAction.FinishAction();
		}

		public override bool IsTargetAlive()
		{
			return mInnerAction.IsTargetAlive();
		}
		#endregion
	}
}
