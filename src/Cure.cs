using UnityEngine;

/// <summary>
/// A health kit pickup, counted by PlayerController through the "Cure" tag.
/// </summary>
public class Cure : MonoBehaviour
{
    // Use this for initialization
    public void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {

    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "Player")
        {
            Debug.Log("Collision");
            // Touching a kit restores full health; the bar width of 200 doubles as the health
            // value.
            PlayerController.playerHealtBarWidht = 200;
            Destroy(gameObject);
        }
    }
}
