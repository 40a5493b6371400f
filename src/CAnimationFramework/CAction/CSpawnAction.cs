/*
 * Runs its children in parallel under one progress value. They all start together, each update
 * maps the spawn's elapsed time onto every child, and they all finish together when the spawn
 * finishes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Runs its actions together; lasts as long as the longest one.
	/// </summary>
	public class CSpawnAction : CAction
	{
		#region Private Variables
		private List<CAction> mActions = new List<CAction>();
		#endregion

		#region Create
		public static CSpawnAction SpawnWithActions(params CAction[] pActions)
		{
			CSpawnAction cSpawn = new CSpawnAction();
			foreach (CAction cAction in pActions)
				cSpawn.AddAction(cAction);
			return cSpawn;
		}

		public void AddAction(CAction pAction)
		{
			if (pAction != null)
				mActions.Add(pAction);
		}
		#endregion

		#region CAction
		public override float Duration
		{
			get
			{
				float fDuration = 0f;
				foreach (CAction cAction in mActions)
					fDuration = Mathf.Max(fDuration, cAction.Duration);
				return fDuration;
			}
		}

		public override void StartAction()
		{
			base.StartAction();
			foreach (CAction cAction in mActions)
				cAction.StartAction();
		}

		public override void UpdateWithProgress(float pfProgress)
		{
			float fDuration = Duration;
			// With children of 2 s and 1 s, spawn progress 0.25 gives fTime 0.5, so the 2 s child
			// gets 0.25 and the 1 s child gets 0.5. From progress 0.5 onward the shorter child
			// stays at 1.
			float fTime = pfProgress * fDuration;
			foreach (CAction cAction in mActions)
			{
				// Actions as long as the spawn follow its progress exactly (an ease may overshoot);
				// shorter ones end early.
				if (cAction.Duration >= fDuration)
					cAction.UpdateWithProgress(pfProgress);
				else
					cAction.UpdateWithProgress(cAction.Duration > 0f ? Mathf.Clamp01(fTime / cAction.Duration) : 1f);
			}
		}

		public override void FinishAction()
		{
			base.FinishAction();
			foreach (CAction cAction in mActions)
				cAction.FinishAction();
		}

		public override bool IsTargetAlive()
		{
			foreach (CAction cAction in mActions)
			{
				// One dead child makes the whole spawn report dead, so the handler removes the
				// set.
				if (!cAction.IsTargetAlive())
					return false;
			}
			return true;
		}
		#endregion
	}
}
