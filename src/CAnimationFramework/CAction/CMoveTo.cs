/*
 * Position tween: it exposes localPosition as the vector that CTransformTo reads at start and
 * writes on each update, so the motion is relative to the parent.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens the transform's localPosition.
	/// </summary>
	public class CMoveTo : CTransformTo
	{
		public static CMoveTo Move(Transform pTransform, Vector3 pvLocalPosition, float pfDuration)
		{
			return Setup(new CMoveTo(), pTransform, pvLocalPosition, pfDuration);
		}

		protected override Vector3 Value
		{
			get { return mTransform.localPosition; }
			set { mTransform.localPosition = value; }
		}
	}
}
