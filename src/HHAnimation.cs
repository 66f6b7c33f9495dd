using UnityEngine;

/// <summary>
/// When this animation ends, the lighthouse areas become walkable and the hitchhiker is removed.
/// </summary>
public class HHAnimation : StateMachineBehaviour
{
    //OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        // Only LHouse gets a collider here, so only it can be hit by the click raycast.
        GameObject.Find("LHouse").tag = "Walkable2";
        GameObject.Find("LHouse").AddComponent<BoxCollider>();
        GameObject.Find("LHouse2").tag = "Walkable2";
        GameObject.Find("LHouse3").tag = "Walkable1";
        Destroy(GameObject.Find("Half Naked Hitchiker"));
    }
}
