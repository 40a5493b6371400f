using UnityEngine;

public class ThiefDead : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Stops animator playback whenever the state this behaviour is attached to is entered.
		animator.StopPlayback();
	}
}
