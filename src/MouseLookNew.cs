/*
 * Turns the object from touch drags: every moved touch on the right part of the screen rotates it
 * by its position delta, with pitch kept in rotationY and clamped, and yaw taken from the current
 * angles; the axes setting picks both axes or one.
 */
using UnityEngine;

public class MouseLookNew : MonoBehaviour
{
    public RotationAxes axes = RotationAxes.MouseXAndY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -360F;
    public float maximumX = 360F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    /// <summary>
    /// Pitch is accumulated here because localEulerAngles wraps into 0 to 360 and could not be
    /// clamped to -60..60 directly.
    /// </summary>
    float rotationY = 0F;

    public void Update()
    {

        if (Input.touchCount > 0)
        {

            int i = 0;
            Touch[] touches = Input.touches;// get all touches into touches[i] array

            for (i = 0; i < touches.Length; i++)
            {

                if (touches[i].phase == TouchPhase.Moved)
                {
                    Vector2 deltaPos = touches[i].deltaPosition;
                    // Touches left of (Screen.width - 170) / 2 are ignored; on a 1920-wide screen
                    // that is x below 875.
                    if (!(touches[i].position.x < (Screen.width - 170) / 2))
                    {
                        if (axes == RotationAxes.MouseXAndY)
                        {
                            float rotationX = transform.localEulerAngles.y + deltaPos.x * sensitivityX * Time.deltaTime;

                            rotationY += deltaPos.y * sensitivityY * Time.deltaTime;
                            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                            // Pitch is negated so a drag upward tilts the view upward.
                            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
                        }
                        else if (axes == RotationAxes.MouseX)
                        {
                            transform.Rotate(0, deltaPos.x * sensitivityX, 0);
                        }
                        else
                        {
                            rotationY += deltaPos.y * sensitivityY * Time.deltaTime;
                            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);

                            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
                        }
                    }
                }
            }
        }
    }

    public void Start()
    {
        // Make the rigid body not change rotation
        if (rigidbody)
            rigidbody.freezeRotation = true;
    }
}
