using UnityEngine;

/// <summary>
/// Sets the playback speed of the target's default clip once at Start. Later changes to speed are
/// not applied.
/// </summary>
public class AnimationSpeed : MonoBehaviour {

	public Animation animationTarget;
	public float speed = 1.0f;

	// Use this for initialization
	public virtual void Start () {
		// Execution-specific configuration 
		animationTarget[animationTarget.clip.name].speed = speed;
	}
	
}
