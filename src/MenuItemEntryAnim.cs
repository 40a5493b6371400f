/*
 * Plays a menu item's entry tween toward inspector-set end states, optionally after a delay, then
 * starts the item's static animations and calls the caller's callback. AnimationWithCallBack
 * starts it and cancels any earlier run. The delay and the tween each run as an action set on the
 * shared handler. Each set is held in mActionSet so that StopAllActions and OnDestroy can cancel
 * it.
 */
using UnityEngine;
using CAnimationFramework.CAction;
using System;

#region Helper Classes.
[System.Serializable]
public class AnimationStateData
{
	public	Vector3 _Position = Vector3.zero;
	public	Vector3 _Scale	  = Vector3.one;
	public	Vector3 _Rotation = new Vector3(1f, 1f, 1f);
	public	Color	_Color	  = Color.white;
}
#endregion

public class MenuItemEntryAnim : MonoBehaviour 
{
	#region Variables
	public AnimationStateData _StartState;
	public AnimationStateData _EndState;

    public float _StartDelay = 0f;
    public AnimationCurve _EaseCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);

	public float _Duration = 1.0f;

	#endregion

	#region Private Variables.
	private GUIItem mGUIItem;

	private Action mCallBack;
    private CActionSet mActionSet;
	private Transform mTransform;

	#endregion 

	#region Core calls
	void Awake()
	{
	}
	#endregion

	#region Actual Methods to animate
	public void AnimationWithCallBack(Action pCallBack)
	{
		mGUIItem = GetComponent<GUIItem> ();

		// Cancels a run still in progress so two action sets never drive the same transform.
		StopAllActions ();
		mCallBack = pCallBack;

		mTransform = this.transform;

		if (_StartDelay > 0f) {
            CDelayTime cActionDelay = CDelayTime.Delay(_StartDelay);
            // BeginActualAnimation is handed to the action set along with the delay, and the delay
            // set is kept in mActionSet so it can be cancelled too.
            mActionSet = CActionSet.CreateWithMainAction(cActionDelay, BeginActualAnimation, eActionUpdateMode.Update, eActionTimeMode.FPSIndependant);
			CSharedActionsHandler.Instance.RunActionSet (mActionSet);
		}
		else
		{
			BeginActualAnimation();
		}
	}
	#endregion

	#region Private
	void BeginActualAnimation()
	{
        // A duration of exactly zero takes the else branch. It sets local position, scale, Euler
        // angles and colour at once and completes within this call.
        if (_Duration != 0f)
        {
            // Create Spawn Action.
            CSpawnAction cSpawn = CSpawnAction.SpawnWithActions();
            //Position
            if (Vector3.Magnitude(_EndState._Position - _StartState._Position) > 0f)
            {
                // Only properties whose start and end differ get a tween. The start state is never
                // applied here, so each tween runs from the transform's current value.
                CMoveTo cMoveTo = CMoveTo.Move(mTransform, _EndState._Position, _Duration);
                cSpawn.AddAction(cMoveTo);
            }

            //Scale
            if (Vector3.Magnitude(_EndState._Scale - _StartState._Scale) > 0f)
            {
                CScaleTo cScale = CScaleTo.Scale(mTransform, _EndState._Scale, _Duration);
                cSpawn.AddAction(cScale);
            }

            //Rotation
            if (Vector3.Magnitude(_EndState._Rotation - _StartState._Rotation) > 0f)
            {
                CRotateTo cRotate = CRotateTo.Rotate(mTransform, _EndState._Rotation, _Duration);
                cSpawn.AddAction(cRotate);
            }

            //Color
            if (mGUIItem.HasColorParameter())
            {
                // Colour is tweened whenever the item has a colour parameter, whether or not the
                // start and end colours differ.
                CChangeGUIItemColorTo cSetColor = CChangeGUIItemColorTo.ChangeColor(mGUIItem, _EndState._Color, _Duration);
                cSpawn.AddAction(cSetColor);
            }

            //Ease
            CEaseWRTCurve cEaseCurve = CEaseWRTCurve.EaseWith(cSpawn, _EaseCurve);

            //CallBack**
            CCallFunc cCallFunc = CCallFunc.CallBackWith(CompletedAllAnimations);

            //Sequence
            CSequence cSequence = CSequence.SequenceWithActions(cEaseCurve, cCallFunc);

            // The ease curve wraps the whole spawn, so all parallel tweens share one timing. The
            // callback runs only after the eased group ends.
            mActionSet = CActionSet.CreateWithMainAction(cSequence, null, eActionUpdateMode.Update, eActionTimeMode.FPSIndependant);
            CSharedActionsHandler.Instance.RunActionSet(mActionSet);
        }
        else
        {
            //Instantly set to end state.
            mTransform.localPosition = _EndState._Position;
            mTransform.localScale = _EndState._Scale;
            mTransform.localEulerAngles = _EndState._Rotation;

            mGUIItem.SetColor(_EndState._Color);
            CompletedAllAnimations();
        }
	}

	void CompletedAllAnimations()
	{
		//Stop all our actions.
		StopAllActions ();

		//Invoke Static animations on the main item if any.
		GUIStaticAnimation[] cAnimList = GetComponents<GUIStaticAnimation>();
		// Static animations start only after the entry tween finishes, and before the caller's
		// callback runs.
		foreach (GUIStaticAnimation cAnim in cAnimList)
		{
			cAnim.StartAnimation();
		}

 		if (mCallBack != null)
		{
			mCallBack();
		}
	}

	public void StopAllActions()
    {
        if (mActionSet != null)
        {
            CSharedActionsHandler.Instance.StopActionSet(mActionSet);
            mActionSet = null;
        }
	}
	#endregion

	#region Destroy
	/// <summary>
	/// Cancels the run so the shared handler stops driving this transform once the object is
	/// destroyed.
	/// </summary>
	void OnDestroy()
	{
		StopAllActions ();
	}
	#endregion
}
