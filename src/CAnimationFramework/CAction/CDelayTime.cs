/*
 * Spends its duration doing nothing, which spaces out the actions of a sequence.
 */
namespace CAnimationFramework.CAction
{
	public class CDelayTime : CAction
	{
		public static CDelayTime Delay(float pfSeconds)
		{
			CDelayTime cDelay = new CDelayTime();
			cDelay.mfDuration = pfSeconds;
			return cDelay;
		}

		public override void UpdateWithProgress(float pfProgress)
		{
		}
	}
}
