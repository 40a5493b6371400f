namespace CAnimationFramework.CAction
{
	/// <summary>
	/// Base of every action: started once, then driven by its progress (0 at the start, 1 at the
	/// end; an ease curve may go beyond either end), then finished.
	/// </summary>
	public abstract class CAction
	{
		#region Variables
		protected float mfDuration;
		protected ActionState mState = ActionState.ActionNotRunning;
		#endregion

		#region Properties
		public virtual float Duration { get { return mfDuration; } }
		public ActionState State { get { return mState; } }
		#endregion

		#region Life cycle
		/// <summary>
		/// Captures the start values; called when the action is reached, not when it is created.
		/// </summary>
		public virtual void StartAction()
		{
			mState = ActionState.ActionRun;
		}

		public abstract void UpdateWithProgress(float pfProgress);

		public virtual void FinishAction()
		{
			mState = ActionState.ActionNotRunning;
		}

		/// <summary>
		/// False once the object the action drives has been destroyed.
		/// </summary>
		public virtual bool IsTargetAlive()
		{
			return true;
		}
		#endregion
	}
}
