using UnityEngine;

public class EnemyMuzzulFlash : MonoBehaviour
{
    /// <summary>
    /// Set by EnemyAI for one shot; cleared on the next frame so the flash shows for a single
    /// frame.
    /// </summary>
    public bool enemyMuzzulFlash;

    // Use this for initialization
    public void Start()
    {
        enemyMuzzulFlash = false;
    }

    // Update is called once per frame
    public void Update()
    {
        // Shows the flash for exactly one frame after each request.
        if (enemyMuzzulFlash)
        {
            gameObject.renderer.enabled = true;
            enemyMuzzulFlash = false;
        }
        else
        {
            gameObject.renderer.enabled = false;
        }
    }
}
