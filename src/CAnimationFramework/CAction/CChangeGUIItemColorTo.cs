/*
 * Tweens a GUIItem's color; the start color is read when the action starts, so a chained tween
 * continues from wherever the previous one left the item.
 */
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Tweens a GUIItem's Image or Text color from its value when the action starts.
	/// </summary>
	public class CChangeGUIItemColorTo : CAction
	{
		#region Private Variables
		private GUIItem mItem;
		private Color mStart;
		private Color mEnd;
		#endregion

		public static CChangeGUIItemColorTo ChangeColor(GUIItem pItem, Color pColor, float pfDuration)
		{
			CChangeGUIItemColorTo cAction = new CChangeGUIItemColorTo();
			cAction.mItem = pItem;
			cAction.mEnd = pColor;
			cAction.mfDuration = pfDuration;
			return cAction;
		}

		#region CAction
		public override void StartAction()
		{
			base.StartAction();
			mStart = mItem.GetColor();
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			// Color.Lerp clamps its factor to 0..1, so an ease curve that overshoots stops at the
			// start or end color, unlike the transform tweens.
			mItem.SetColor(Color.Lerp(mStart, mEnd, pfProgress));
		}

		public override bool IsTargetAlive()
		{
			// A destroyed GUIItem compares equal to null through Unity's object equality, so the
			// handler drops the set.
			return mItem != null;
		}
		#endregion
	}
}
