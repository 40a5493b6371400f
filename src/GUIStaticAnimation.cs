using UnityEngine;
using CAnimationFramework.CAction;

/// <summary>
/// An item's idle animation after its entry: an endless gentle pulse of its scale.
/// </summary>
public class GUIStaticAnimation : MonoBehaviour
{
	#region Variables
	public float _ScaleFactor = 1.05f;
	/// <summary>
	/// Seconds for one way of the pulse.
	/// </summary>
	public float _Duration = 0.5f;
	#endregion

	#region Private Variables
	private CActionSet mActionSet;
	private Vector3 mvBaseScale;
	private bool mbHasBaseScale;
	#endregion

	#region Animation
	public void StartAnimation()
	{
		StopAnimation();
		// Captured once, so a restart mid-pulse does not drift.
		if (!mbHasBaseScale)
		{
			mbHasBaseScale = true;
			mvBaseScale = transform.localScale;
		}
		CSequence cPulse = CSequence.SequenceWithActions(
			CScaleTo.Scale(transform, mvBaseScale * _ScaleFactor, _Duration),
			CScaleTo.Scale(transform, mvBaseScale, _Duration));
		mActionSet = CActionSet.CreateWithMainAction(cPulse, OnPulseDone, eActionUpdateMode.Update, eActionTimeMode.FPSIndependant);
		CSharedActionsHandler.Instance.RunActionSet(mActionSet);
	}

	void OnPulseDone()
	{
		CSharedActionsHandler.Instance.RunActionSet(mActionSet);
	}

	void StopAnimation()
	{
		if (mActionSet != null)
		{
			CSharedActionsHandler.Instance.StopActionSet(mActionSet);
			mActionSet = null;
		}
	}
	#endregion

	#region Destroy
	void OnDestroy()
	{
		StopAnimation();
	}
	#endregion
}
