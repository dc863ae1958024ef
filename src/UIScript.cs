/*
 * Button handlers that each set PlayerController's shared health bar width to 200 and then load a
 * scene: the next one in build order, scene index 1, or the current scene again.
 */
using UnityEngine;

public class UIScript : MonoBehaviour {


	// Use this for initialization
	public virtual void Start () 
    {
        
	}
	
	// Update is called once per frame
	public virtual void Update () 
    {

	}
	public virtual void nextbtn()
    {
        PlayerController.playerHealtBarWidht = 200;
        Application.LoadLevel(Application.loadedLevel + 1);

    }
	public virtual void Exitbtn()
    {
        PlayerController.playerHealtBarWidht = 200;
		Application.LoadLevel (1);
    }
    public virtual void restart()
    {
        PlayerController.playerHealtBarWidht = 200;
        Application.LoadLevel(Application.loadedLevel);
    }

}
