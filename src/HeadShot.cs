using UnityEngine;

public class HeadShot : MonoBehaviour {
	/// <summary>
	/// Not read by EnemyAI, which keeps its own isDestroy flag.
	/// </summary>
	public bool isDestroy;
	// Use this for initialization
	public void Start () {
		isDestroy = false;
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
}
