/*
 * Rotation tween over localEulerAngles, blended per component; for example, going from 350 to 10
 * degrees passes through 180 rather than turning 20 degrees forward.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens the transform's localEulerAngles.
	/// </summary>
	public class CRotateTo : CTransformTo
	{
		public static CRotateTo Rotate(Transform pTransform, Vector3 pvLocalEulerAngles, float pfDuration)
		{
			return Setup(new CRotateTo(), pTransform, pvLocalEulerAngles, pfDuration);
		}

		protected override Vector3 Value
		{
			get { return mTransform.localEulerAngles; }
			set { mTransform.localEulerAngles = value; }
		}
	}
}
