using UnityEngine;

public class ActionEnd : StateMachineBehaviour
{
    // OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Only layers 0, 1 and 2 have counters; entering a state on any other layer changes
        // nothing.
        switch (layerIndex)
        {
            case 0:
                // The counter only grows, so each state entry shows up as a change in its value.
                animator.SetInteger("EVENT_ID_DOWN", animator.GetInteger("EVENT_ID_DOWN") + 1);
                break;
            case 1:
                animator.SetInteger("EVENT_ID_UP", animator.GetInteger("EVENT_ID_UP") + 1);
                break;
            case 2:
                animator.SetInteger("EVENT_ID_ALL", animator.GetInteger("EVENT_ID_ALL") + 1);
                break;
        }
    }
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}
}
