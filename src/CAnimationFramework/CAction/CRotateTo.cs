using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens the transform's localEulerAngles from its value when the action starts.
	/// </summary>
	public class CRotateTo : CAction
	{
		#region Private Variables
		private Transform mTransform;
		private Vector3 mvStart;
		private Vector3 mvEnd;
		#endregion

		public static CRotateTo Rotate(Transform pTransform, Vector3 pvLocalEulerAngles, float pfDuration)
		{
			CRotateTo cAction = new CRotateTo();
			cAction.mTransform = pTransform;
			cAction.mvEnd = pvLocalEulerAngles;
			cAction.mfDuration = pfDuration;
			return cAction;
		}

		#region CAction
		public override void StartAction()
		{
			base.StartAction();
			mvStart = mTransform.localEulerAngles;
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			mTransform.localEulerAngles = mvStart + (mvEnd - mvStart) * pfProgress;
		}

		public override bool IsTargetAlive()
		{
			return mTransform != null;
		}
		#endregion
	}
}
