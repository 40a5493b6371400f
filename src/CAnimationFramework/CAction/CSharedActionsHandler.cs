using System.Collections.Generic;
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Runs every action set in its update mode's callback, FPSIndependant sets on unscaled time so
	/// screens still animate while the game is paused.
	/// </summary>
	public class CSharedActionsHandler : MonoBehaviour
	{
		#region Private Variables
		private static CSharedActionsHandler mInstance;

		// Indexed by eActionUpdateMode.
		private List<CActionSet>[] mSets = { new List<CActionSet>(), new List<CActionSet>(), new List<CActionSet>() };
		#endregion

		#region Instance
		public static CSharedActionsHandler Instance
		{
			get
			{
				if (mInstance == null)
				{
					GameObject cObject = new GameObject("CSharedActionsHandler");
					mInstance = cObject.AddComponent<CSharedActionsHandler>();
					DontDestroyOnLoad(cObject);
				}
				return mInstance;
			}
		}
		#endregion

		#region Run and Stop
		public void RunActionSet(CActionSet pSet)
		{
			if (pSet == null)
				return;
			List<CActionSet> cList = mSets[(int)pSet.UpdateMode];
			pSet.Restart();
			if (!cList.Contains(pSet))
				cList.Add(pSet);
		}

		public void StopActionSet(CActionSet pSet)
		{
			if (pSet != null)
				mSets[(int)pSet.UpdateMode].Remove(pSet);
		}
		#endregion

		#region Core calls
		void FixedUpdate()
		{
			StepSets(mSets[(int)eActionUpdateMode.FixedUpdate]);
		}

		void Update()
		{
			StepSets(mSets[(int)eActionUpdateMode.Update]);
		}

		void LateUpdate()
		{
			StepSets(mSets[(int)eActionUpdateMode.LateUpdate]);
		}
		#endregion

		#region Private
		void StepSets(List<CActionSet> pSets)
		{
			if (pSets.Count == 0)
				return;
			// A snapshot, because actions and callbacks run and stop sets while we go through them.
			foreach (CActionSet cSet in pSets.ToArray())
			{
				if (!pSets.Contains(cSet))
					continue;
				if (!cSet.IsTargetAlive())
				{
					pSets.Remove(cSet);
					continue;
				}
				float fDelta = cSet.TimeMode == eActionTimeMode.FPSIndependant ? Time.unscaledDeltaTime : Time.deltaTime;
				// A set stopped by its own actions during the step is not called back.
				if (cSet.Step(fDelta) && pSets.Remove(cSet))
					cSet.CallOnDone();
			}
		}
		#endregion
	}
}
