using UnityEngine;

/// <summary>
/// Loads the next scene of the build list, the first level, once the loading screen has shown for
/// delay seconds.
/// </summary>
public class LoadNextLevel : MonoBehaviour {

	public float delay = 2;
	private float loadTime;

	// Use this for initialization
	public virtual void Start () {
		loadTime = Time.time + delay;
	}

	// Update is called once per frame
	public virtual void Update () {
		if (Time.time >= loadTime)
			Application.LoadLevel(Application.loadedLevel + 1);
	}
}
