using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens the transform's localScale from its value when the action starts.
	/// </summary>
	public class CScaleTo : CAction
	{
		#region Private Variables
		private Transform mTransform;
		private Vector3 mvStart;
		private Vector3 mvEnd;
		#endregion

		public static CScaleTo Scale(Transform pTransform, Vector3 pvLocalScale, float pfDuration)
		{
			CScaleTo cAction = new CScaleTo();
			cAction.mTransform = pTransform;
			cAction.mvEnd = pvLocalScale;
			cAction.mfDuration = pfDuration;
			return cAction;
		}

		#region CAction
		public override void StartAction()
		{
			base.StartAction();
			mvStart = mTransform.localScale;
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			mTransform.localScale = mvStart + (mvEnd - mvStart) * pfProgress;
		}

		public override bool IsTargetAlive()
		{
			return mTransform != null;
		}
		#endregion
	}
}
