/*
 * On leaving the animator state, moves the shared story point from 2 to 3 and removes the House
 * object's box collider.
 */
using UnityEngine;

public class Puzzle3Transfer : StateMachineBehaviour {

	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
	{
		if (Alan_Walking.storypoint == 2) {
			Alan_Walking.storypoint = 3;
			Destroy( GameObject.Find ("House").GetComponent<BoxCollider>());
		}
	}
}
