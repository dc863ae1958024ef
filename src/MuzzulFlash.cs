using UnityEngine;

public class MuzzulFlash : MonoBehaviour
{
    static public bool playerMuzzulFlash;

    // Use this for initialization
    public void Start()
    {
        playerMuzzulFlash = false;
    }

    // Update is called once per frame
    public void Update()
    {
        // Shows the player's flash for a single frame after each shot.
        if (playerMuzzulFlash)
        {
            gameObject.renderer.enabled = true;
            playerMuzzulFlash = false;
        }
        else
        {
            gameObject.renderer.enabled = false;
        }
    }
}
