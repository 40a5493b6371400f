/*
 * Shared tween for one transform vector. Each subclass exposes that vector through Value; this
 * class reads it at start and blends linearly toward the end.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens one vector of a transform from its value when the action starts.
	/// </summary>
	public abstract class CTransformTo : CAction
	{
		#region Private Variables
		protected Transform mTransform;
		private Vector3 mvStart;
		private Vector3 mvEnd;
		#endregion

		protected static T Setup<T>(T pAction, Transform pTransform, Vector3 pvEnd, float pfDuration) where T : CTransformTo
		{
			pAction.mTransform = pTransform;
			pAction.mvEnd = pvEnd;
			pAction.mfDuration = pfDuration;
			return pAction;
		}

		protected abstract Vector3 Value { get; set; }

		#region CAction
		public override void StartAction()
		{
			base.StartAction();
			mvStart = Value;
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			// The blend is unclamped: with start 0 and end 10, an eased progress of 1.2 writes 12.
			Value = mvStart + (mvEnd - mvStart) * pfProgress;
		}

		public override bool IsTargetAlive()
		{
			return mTransform != null;
		}
		#endregion
	}
}
