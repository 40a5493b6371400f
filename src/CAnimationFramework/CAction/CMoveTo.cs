using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens the transform's localPosition from its value when the action starts.
	/// </summary>
	public class CMoveTo : CAction
	{
		#region Private Variables
		private Transform mTransform;
		private Vector3 mvStart;
		private Vector3 mvEnd;
		#endregion

		public static CMoveTo Move(Transform pTransform, Vector3 pvLocalPosition, float pfDuration)
		{
			CMoveTo cAction = new CMoveTo();
			cAction.mTransform = pTransform;
			cAction.mvEnd = pvLocalPosition;
			cAction.mfDuration = pfDuration;
			return cAction;
		}

		#region CAction
		public override void StartAction()
		{
			base.StartAction();
			mvStart = mTransform.localPosition;
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			mTransform.localPosition = mvStart + (mvEnd - mvStart) * pfProgress;
		}

		public override bool IsTargetAlive()
		{
			return mTransform != null;
		}
		#endregion
	}
}
