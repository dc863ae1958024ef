using UnityEngine;

/// <summary>
/// Turns the object by dragging a finger. Yaw is held within 90 degrees either side of 0, and pitch
/// within 45 degrees either side of 0.
/// </summary>
public class TouchLook : MonoBehaviour {

    //Initialize sensitivity.
    public float sensitivityX = 5F;
    public float sensitivityY = 5F;
    public bool invertX = false;
    public bool invertY = false;
    public GUITexture disable_shootButton;
    public GUITexture disable_zoomButton;
    public GUITexture disable_Touchlook_Rect;

    Vector2 delta;
    float rotationY;
    float rotationX;

	// Use this for initialization
	public virtual void Start () 
    {
	
	}
	
	// Update is called once per frame
	public virtual void Update () 
    {
        if (!PauseController_Script.paused)//if the game is not in pause state then check for the touch , If the game is in pause then the touch will not be checked
        {

            if (Input.touches.Length > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    // The buttons and the excluded rectangle are tested at the touch's current
                    // position, so a drag over them does not turn the view.
                    if (touch.phase == TouchPhase.Moved && !(disable_Touchlook_Rect.HitTest(touch.position)) &&
												  !(disable_shootButton.HitTest(touch.position)) &&
												  !(disable_zoomButton.HitTest(touch.position)))
                    {


                        delta = touch.deltaPosition;
                        // The step is the finger's per-frame movement times sensitivity and frame
                        // time. By default pitch is negated, so dragging up tilts the view up.
                        rotationY = delta.x * sensitivityX * Time.deltaTime;

                        rotationY = (invertX == false) ? rotationY * 1 : rotationY * -1;
                        rotationX = delta.y * sensitivityY * Time.deltaTime;

                        rotationX = (invertY == false) ? rotationX * -1 : rotationX;
                        //this is used to make the player move in the X-Axis properly from 0-90
                        if ((transform.eulerAngles.y <= 90) || (transform.eulerAngles.y >= 270))
                            transform.localEulerAngles += new Vector3(0, rotationY, 0);

                        // eulerAngles comes back in 0..360, so -10 degrees reads as 350. Yaw that
                        // passes 90 is set to 89.9, and yaw between 180 and 270 is set to 270.1.
                        // This keeps it inside the band where the additive step above still
                        // applies.
                        if (transform.eulerAngles.y > 90 && transform.eulerAngles.y < 180)
                        {
                            Vector3 angles = transform.eulerAngles;
                            angles.y = 89.9f;
                            transform.eulerAngles = angles;
                        }
                        //this is used to make the player remain in the x-axis in between 270-360  
                        if (transform.eulerAngles.y < 270 && transform.eulerAngles.y > 180)
                        {
                            Vector3 angles = transform.eulerAngles;
                            angles.y = 270.1f;
                            transform.eulerAngles = angles;
                        }

                        //this is used to make the player move in the X-Axis properly from 0-45
                        if ((transform.eulerAngles.x <= 45) || (transform.eulerAngles.x >= 315))
                            transform.localEulerAngles += new Vector3(rotationX, 0, 0);

                        //this is used to make the player remain in the x-axis in between 45-180  
                        if (transform.eulerAngles.x > 45 && transform.eulerAngles.x < 180)
                        {
                            // Pitch is pulled to 44.9 or 315.1, just inside the 45-degree band,
                            // for the same reason.
                            Vector3 angles = transform.eulerAngles;
                            angles.x = 44.9f;
                            transform.eulerAngles = angles;
                        }
                        //this is used to make the player remain in the x-axis in between 270-360  
                        if (transform.eulerAngles.x < 315 && transform.eulerAngles.x > 180)
                        {
                            Vector3 angles = transform.eulerAngles;
                            angles.x = 315.1f;
                            transform.eulerAngles = angles;
                        }

                    }
                }
            }
        }
	}
}
