using UnityEngine;

/// <summary>
/// Leaving this animator state hands control back to the player: walking and picking are re-enabled
/// and the pick animation selector returns to 0.
/// </summary>
public class AlanStandRightBoolBehaviour : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Pickable_item.CanPick = true;
        Alan_Walking.CanMove = true;
        Pickable_item.AlanAnimation = 0;
    }
}
