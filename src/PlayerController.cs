/*
 * Runs the player's touch controls, weapon and HUD. Each frame it counts Cure-tagged objects and,
 * unless paused or game over, tests touches against four GUITexture buttons: a finger held still
 * on fire shoots, and a new touch on zoom, reload or pause acts once. Shots are camera-forward
 * raycasts that send EnemyHeadShot or EnemyBodyShot to enemies. Health and ammo are static, so
 * Cure, EnemyAI and the menu scripts change them directly and they survive scene loads; PlayerDie
 * raises GameOver_Script.gameOver when health drops to 0.05 or below.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    private float nextFire;
    private float fireRate;

    public float originalWidth = 1024;
    public float originalHeight = 768;
    public Vector3 scale;

    /// <summary>
    /// Health is a width in canvas units, 200 when full; Cure, the main menu's play button and both
    /// game-over buttons set it back to 200.
    /// </summary>
    public static float playerHealtBarWidht = 200;

    /// <summary>
    /// The magazine holds at most maxBulletsPerMagzine (30) rounds; reloadFunctionality moves
    /// rounds into it from the totalBullets reserve.
    /// </summary>
    public static int currentMagzine_bulletsCount = 30;
    public static int totalBullets = 90;

    public Animation animationTarget;

    public GUITexture fireBtnTexture_Normal;
    public Texture2D[] fireBtnTextures;

    public GUITexture zoomBtnTexture_Normal;
    public Texture2D[] zoomBtnTextures;

    public GUITexture reloadBtnTexture_Normal;
    public Texture2D[] reloadBtnTextures;

    public GUITexture pauseBtnTexture_Normal;
    public Texture2D[] pauseBtnTextures;

    public GUIStyle bulletStyle;
    public GUIStyle cureStyle;

    public GUITexture wave1;
    public GUITexture wave2;
    public GUITexture wave3;
    public GUITexture wave4;
    public GUITexture wave5;

    public GameObject groundPrefab;
    public GameObject explosion;
    private RaycastHit hit;

    private int maxBulletsPerMagzine;

    bool IsZoomIn;

    public Texture healthBarBGTexture1;
    public Texture healthBarBGTexture2;
    public Texture cureTexture;

    private int cure;

    public PlayerController()
    {
        nextFire = 0.01f;
        // A fireRate of 0.2 lets a held fire button shoot at most five times a second.
        fireRate = 0.2f;
        originalWidth = 1024;
        originalHeight = 768;
        maxBulletsPerMagzine = 30;
    }

	public void Start(){
		// Sends RequestInterstitial to the scene object found by that name, which must exist when
		// this starts.
		GameObject.Find("admob").SendMessage ("RequestInterstitial");
	}

    // Update is called once per frame
    public void Update()
    {

        // While the shared enemy counter reads zero, the wave flag is raised again every frame.
        if (StartWaves.EnemiesCounter == 0)
        {
            StartWaves.IsStartWave = true;
        }

        cure = GameObject.FindGameObjectsWithTag("Cure").Length;
        

        if (Input.touchCount > 0)
        {
            int i = 0;
            Touch[] touches = Input.touches; // get all touches into touches[i] array

            for (i = 0; i < touches.Length; i++)
            {
                // Touches are ignored while either panel is shown, so the buttons cannot act
                // behind it.
                if (PauseController_Script.paused == false && GameOver_Script.gameOver == false)
                {
                    // Stationary repeats every frame a finger rests, so firing continues while
                    // held, limited by fireRate; Began makes the other buttons act once per press.
                    if (touches[i].phase == TouchPhase.Stationary)
                    {
                        if (fireBtnTexture_Normal.HitTest(touches[i].position))
                        {
                            fireBtnTexture_Normal.texture = fireBtnTextures[1];
                            fireBullet();
                        }

                    }
                    else if (touches[i].phase == TouchPhase.Began)
                    {
                        if (zoomBtnTexture_Normal.HitTest(touches[i].position))
                        {
                            zoomBtnTexture_Normal.texture = zoomBtnTextures[1];
                            zoomCamera();
                        }
                        if (reloadBtnTexture_Normal.HitTest(touches[i].position))
                        {
                            reloadBtnTexture_Normal.texture = reloadBtnTextures[1];
                            reloadFunctionality();
                        }
                        if (pauseBtnTexture_Normal.HitTest(touches[i].position))
                        {
                            pauseBtnTexture_Normal.texture = pauseBtnTextures[1];
                            PauseController_Script.paused = true;
							GameObject.Find("admob").SendMessage ("ShowInterstitial");
                        }
                    }
                    else if (touches[i].phase == TouchPhase.Ended)
                    {
                        // Any ending touch resets all four buttons to their normal textures,
                        // whichever button it was on.
                        fireBtnTexture_Normal.texture = fireBtnTextures[0];
                        zoomBtnTexture_Normal.texture = zoomBtnTextures[0];
                        reloadBtnTexture_Normal.texture = reloadBtnTextures[0];
                        pauseBtnTexture_Normal.texture = pauseBtnTextures[0];
                    }
                }
            }
        }
        PlayerDie(); //Function Calling
    }

    public void fireBullet()
    {
        // Example: a shot at Time.time 4.0 sets nextFire to 4.2, so a held button fires again on
        // the first frame at or after 4.2, until the magazine is empty.
        if (!(Time.time < nextFire) && currentMagzine_bulletsCount > 0)
        {
            currentMagzine_bulletsCount--;
            MuzzulFlash.playerMuzzulFlash = true;
            nextFire = Time.time + fireRate;
            animationTarget["Fire_standing"].speed = 8;
            animationTarget.Play("Fire_standing");
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
            {
                // The head collider sits below the enemy's object, so the head shot is sent upwards.
                if (hit.transform.tag == "EnemyHead")
                {
                    Instantiate(explosion, hit.point, Quaternion.identity);
                    hit.transform.SendMessageUpwards("EnemyHeadShot");
                    Debug.DrawLine(transform.position, hit.point, Color.black);
                }

                // The EnemyHead check above is separate, so a head hit also falls through to here
                // and draws the blue line as well as the black one.
                if (hit.transform.tag == "Ground")
                {
                    GameObject bullet_hole_GameObject = Instantiate(groundPrefab, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal)) as GameObject;
                    // Parenting the hole to the hit object keeps it attached if that object moves.
                    bullet_hole_GameObject.transform.parent = hit.transform;
                }
                else if (hit.transform.tag == "EnemyBody")
                {
                    Instantiate(explosion, hit.point, Quaternion.identity);
                    hit.transform.SendMessage("EnemyBodyShot");
                }
                Debug.DrawLine(transform.position, hit.point, Color.blue);
            }
        }
    }

    public void reloadFunctionality()
    {
        if (currentMagzine_bulletsCount < maxBulletsPerMagzine && totalBullets > 0)
        {
            // Example: with 12 loaded and 90 in reserve, 18 move over, leaving 30 and 72; with 12
            // and 5, the else branch moves all 5, leaving 17 and 0.
            if (totalBullets >= maxBulletsPerMagzine - currentMagzine_bulletsCount)
            {
                totalBullets = totalBullets - (maxBulletsPerMagzine - currentMagzine_bulletsCount);
                currentMagzine_bulletsCount = currentMagzine_bulletsCount + (maxBulletsPerMagzine - currentMagzine_bulletsCount);
            }
            else
            {
                currentMagzine_bulletsCount = currentMagzine_bulletsCount + totalBullets;
                totalBullets = totalBullets - totalBullets;
            }
        }
    }

    public void zoomCamera()
    {
        if (IsZoomIn == false)
        {
            // IsZoomIn starts false, so the first press narrows the view to 25 degrees and the
            // next restores 60.
            Camera.main.fieldOfView = 25;
            Debug.Log("ZOOM IN OCCUR");

        }
        else
        {
            Camera.main.fieldOfView = 60;
            Debug.Log("ZOOM Out OCCUR");
        }
        IsZoomIn = !IsZoomIn;
    }

    public void PlayerDie()
    {

        // Clamping to 0.05 keeps health from going negative once the player is dead.
        if (playerHealtBarWidht <= 0.05f)
        {
            playerHealtBarWidht = 0.05F;
            GameOver_Script.gameOver = true;
            Debug.Log("O My God I m Dead !");
        }
    }

    public void OnGUI()
    {

        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1f;

        var svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        // The frame is drawn first so the health fill, at x 70 and y 67, is drawn over it.
        GUI.DrawTexture(new Rect(15, 50, 250, 70), healthBarBGTexture1);
        // The bar's width is the health value minus 10, so full health draws 190 units inside the
        // 250-wide frame; below 10 the bar is empty.
        GUI.DrawTexture(new Rect(70, 67, Mathf.Max(0, playerHealtBarWidht - 10), 23), healthBarBGTexture2);
        GUI.Label(new Rect(originalWidth - 150, originalHeight - 264, 128, 128), currentMagzine_bulletsCount + " || " + totalBullets, bulletStyle);
        GUI.Label(new Rect(100, 120, 72, 72), "+" + cure, cureStyle);
        GUI.DrawTexture(new Rect(45, 115, 51, 51), cureTexture);

        // Restoring the saved matrix keeps the scale from applying to GUI drawn afterwards.
        GUI.matrix = svMat;
    }

}
