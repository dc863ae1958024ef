/*
 * In the editor only, draws a label naming the heaviest-weighted state of the
 * AnimationController's animation target, with its weight, speed and normalized time, plus the
 * character's velocity and horizontal speed. Outside the editor the component destroys itself in
 * Start.
 */
using UnityEngine;

[RequireComponent (typeof(AnimationController))]
public class AnimationDebug : MonoBehaviour {


	private AnimationController animationController;
	private CharacterController character;

	// Use this for initialization
	public virtual void Start () {
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		animationController = GetComponent(typeof(AnimationController)) as AnimationController;
		
		if (! Application.isEditor)
			Destroy (this);
	}

	public virtual void OnGUI () {
		GUI.skin.font = null;
		
		// States with zero weight never qualify, so when every weight is zero activeState stays
		// null and no label is drawn.
		float biggestWeight = 0.0f;
		AnimationState activeState = null;
		foreach (AnimationState state in animationController.animationTarget) {
			if (state.weight > biggestWeight) {
				biggestWeight = state.weight;
				activeState = state; 
			}
		}
		
		// Y is zeroed so speed counts only horizontal motion; velocity (3, 5, 4) gives speed 5.
		Vector3 tmpVelocity = character.velocity;
		tmpVelocity.y = 0.0f; 

		float speed = tmpVelocity.magnitude ;

		if (activeState) {
			GUI.Label(new Rect(10,70,400,60), string.Format("Vel: {5}  Speed: {0:0.000}\nAnimation: {1}\n  * weight {2:0.00}  speed {3:0.00} time {4:0.00}", speed, activeState.name, activeState.weight, activeState.speed, activeState.normalizedTime, character.velocity) );
		}
	}
	
}
