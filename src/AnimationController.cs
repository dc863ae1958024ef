using UnityEngine;

/// <summary>
/// Holds the Animation that AnimationDebug reports on.
/// </summary>
public class AnimationController : MonoBehaviour {

	public Animation animationTarget;
}
