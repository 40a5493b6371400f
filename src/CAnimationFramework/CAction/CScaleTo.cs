/*
 * Scale tween over localScale; scaling to Vector3.zero, as UICanvasHandler does when a screen
 * closes, shrinks the item to nothing.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens the transform's localScale.
	/// </summary>
	public class CScaleTo : CTransformTo
	{
		public static CScaleTo Scale(Transform pTransform, Vector3 pvLocalScale, float pfDuration)
		{
			return Setup(new CScaleTo(), pTransform, pvLocalScale, pfDuration);
		}

		protected override Vector3 Value
		{
			get { return mTransform.localScale; }
			set { mTransform.localScale = value; }
		}
	}
}
