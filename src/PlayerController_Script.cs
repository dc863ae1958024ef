/*
 * Drives a touch-controlled rifle: fire and reload buttons, a fire cooldown, impact effects where
 * the camera's forward ray hits, a timed reload coroutine and a scaled health bar. fireBullet only
 * sets displayHitPrefab and spends ammo; Update then runs the raycast in the same frame and spawns
 * one impact effect. Ammo counts and health bar width are static, so all instances share them;
 * Start resets the ammo, and pickup triggers refill health or ammo.
 */
using UnityEngine;
using System.Collections;

public class PlayerController_Script : MonoBehaviour {
	
	/// <summary>
	/// Reference resolution for OnGUI: the bar is laid out as if the screen were 1024x768, then
	/// scaled to the real screen.
	/// </summary>
	private float originalWidth = 1024.0F;
  	private float originalHeight = 768.0F;
  	private Vector3 scale;
	
	public GUISkin skin;
	
	//Defining Fire Button
	public GUITexture fireBtnTexture_Normal;
    /// <summary>
    /// Index 0 is the normal look and index 1 the pressed look, so these arrays need at least two
    /// entries.
    /// </summary>
    public Texture2D[] fireBtnTextures;
	
	//Defining Reload Button
	public GUITexture reloadBtnTexture_Normal;
    public Texture2D[] reloadBtnTextures;
	
	//Defining Bullet Exitence Prefabs
    public GameObject metalPrefab;
    public GameObject groundPrefab;
    public GameObject glassPrefab;
	public GameObject enemyPrefab;
	
	//Defining Gun Parts
	public GameObject gun_Magzine;
	public GameObject magzine_Holder;
	public GameObject muzzleFlashPrefab;
	public GameObject muzzleSmokePrefab;
	public GameObject muzzleSpot;
	
    private RaycastHit hit;
    private bool displayHitPrefab = false;
    public bool isReloading = false;
    private bool isFiring = false;
    public bool isMoving = false;
    /// <summary>
    /// Earliest Time.time at which fireBullet may fire again; a shot at 3.0 s with fireRate 0.2
    /// blocks further shots until 3.2 s.
    /// </summary>
    private float nextFire = 0.01f;
    private float fireRate = 0.2f;         //bigger the value slower the fireRate 
    private int maxBulletsPerMagzine = 30;

    public static int currentMagzine_bulletsCount = 30;
    public static int totalBullets = 90;

    public GUIText bulletsCounterText;
    
    /// <summary>
    /// Width in GUI units of the red bar drawn over a 300-wide background; 300 means full health.
    /// </summary>
    public static int playerHealtBarWidht = 300;                 //how many parts(from the 300px width) are to cover with color (red)

    public Texture healthBarBGTexture1;
    public Texture healthBarBGTexture2;

    public GameObject playerPointer;

	// Use this for initialization
	public virtual void Start () 
    {
        displayHitPrefab = false;
        isReloading = false;
        isFiring = false;
        isMoving = false;

        currentMagzine_bulletsCount = maxBulletsPerMagzine;
        totalBullets = 90;
        
	}
	
	// Update is called once per frame
	public virtual void Update () 
    {
        Debug.Log("O My God I m Dead !");

        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                // Fire reacts when a touch begins and reload when a touch ends. Both button
                // textures return to normal when a touch ends or is cancelled.
                if (touch.phase == TouchPhase.Began)
                {
                    // Only a touch that begins on the fire button fires. Held touches do not
                    // repeat, because only the Began phase reaches this branch.
                    if (fireBtnTexture_Normal.HitTest(touch.position))
                    {
                        fireBtnTexture_Normal.texture = fireBtnTextures[1];

                        if (!isReloading)
                            fireBullet();
                    }
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // Any ending touch resets both buttons first, then shows reload as pressed if
                    // this touch ended on it.
                    fireBtnTexture_Normal.texture = fireBtnTextures[0];
                    reloadBtnTexture_Normal.texture = reloadBtnTextures[0];
                    if (reloadBtnTexture_Normal.HitTest(touch.position))
                    {
                        reloadBtnTexture_Normal.texture = reloadBtnTextures[1];

                        if (!isReloading)
                            StartCoroutine(reloadGun());
                    }
                }
                else if (touch.phase == TouchPhase.Canceled)
                {
                    fireBtnTexture_Normal.texture = fireBtnTextures[0];
                    reloadBtnTexture_Normal.texture = reloadBtnTextures[0];
                }
            }
        }

        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
        {
            Vector3 hitPoint = hit.point;
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, hit.normal);

            // The flag is set by fireBullet earlier in this Update. If the ray misses, it stays
            // set until the ray hits something on a later frame.
            if (displayHitPrefab)
            {
                if (hit.transform.tag == "Metal")
                {
                    // The impact is parented to the hit object so it moves with it; rot turns the
                    // prefab's up axis onto the surface normal.
                    GameObject metalObj = Instantiate(metalPrefab, hitPoint, rot) as GameObject;

                    metalObj.transform.parent = hit.transform;
                }

                if (hit.transform.tag == "Ground")
                {
                    GameObject groundObj = Instantiate(groundPrefab, hitPoint, rot) as GameObject;

                    groundObj.transform.parent = hit.transform;
                }

                if (hit.transform.tag == "Glass")
                {
                    GameObject glassObj = Instantiate(glassPrefab, hitPoint, rot) as GameObject;

                    glassObj.transform.parent = hit.transform;
                }

                    if (hit.transform.tag == "enemy_bodyCollider")
                    {
                        GameObject enemyObj = Instantiate(enemyPrefab, hitPoint, rot) as GameObject;

                        enemyObj.transform.parent = hit.transform;

                        // Enemy hits also notify the hit object by SendMessage. Body and head
                        // colliders send different messages.
                        hit.transform.gameObject.SendMessage("IncreaseEnemyBodyHealthCounter");
                    }

                    if (hit.transform.tag == "enemy_headColldier")
                    {
                        GameObject enemyObj = Instantiate(enemyPrefab, hitPoint, rot) as GameObject;

                        enemyObj.transform.parent = hit.transform;

                        hit.transform.gameObject.SendMessage("IncreaseEnemyHeadHealthCounter");
                    }


                displayHitPrefab = false;
            }
        }

        bulletsCounterText.text = currentMagzine_bulletsCount + " || " + totalBullets;
        playerPointer.transform.position = transform.position;

	}
	
	
	public virtual void fireBullet () 
    {
        // Calls during the cooldown do nothing at all, including the empty-magazine animation.
        if (Time.time < nextFire)
            return;

        if (currentMagzine_bulletsCount > 0)
        {
            gameObject.animation["M16_fire"].speed = 4.0f;
            animation.Play("M16_fire");

            // Update reads this flag to spawn one impact effect at the camera ray's hit point.
            displayHitPrefab = true;
            currentMagzine_bulletsCount--;
            nextFire = Time.time + fireRate;

            GameObject muzzleObj = Instantiate(muzzleFlashPrefab, muzzleSpot.transform.position, muzzleSpot.transform.rotation) as GameObject;
            muzzleObj.transform.parent = transform;


        }

        else
        {
            animation.Play("M16_fire(rifle_empty)");
        }


	}

    /// <summary>
    /// Runs only when the magazine is not full and the reserve is not empty. The ammo moves at
    /// once; isReloading then blocks firing and further reloads for the 3.45 s of waits below.
    /// </summary>
    public virtual IEnumerator  reloadGun()
    {

        if (currentMagzine_bulletsCount < maxBulletsPerMagzine)
        {
            if (totalBullets > 0)
            {
                isReloading = true;

                // With 12 in the magazine, 18 are needed: a reserve of 90 becomes 72 and the
                // magazine 30, while a reserve of 10 gives a magazine of 22 and a reserve of 0.
                if (totalBullets >= (maxBulletsPerMagzine - currentMagzine_bulletsCount))
                {
                    totalBullets -= (maxBulletsPerMagzine - currentMagzine_bulletsCount);
                    currentMagzine_bulletsCount += (maxBulletsPerMagzine - currentMagzine_bulletsCount);

                }
                else
                {
                    currentMagzine_bulletsCount += totalBullets;
                    totalBullets -= totalBullets;
                }

                // The magazine objects toggle in step with the reload clip: the holder shows from
                // 0.9 s to 2.15 s, then the gun magazine returns.
                magzine_Holder.active = false;
                animation.Play("M16_reload");

                yield return new WaitForSeconds(0.9f);

                gun_Magzine.active = false;
                magzine_Holder.active = true;

                yield return new WaitForSeconds(1.25f);

                magzine_Holder.active = false;
                gun_Magzine.active = true;

                yield return new WaitForSeconds(1.3f);

                isReloading = false;

            }

            else
                Debug.Log("No More Bullets Left");
        }
	}

    public virtual void OnGUI()
    {
        // A 2048x1536 screen gives scale 2, so the 300-wide bar draws 600 pixels wide.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        // The matrix is saved and restored so the scaling affects only this script's drawing.
        var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        GUI.DrawTexture(new Rect(15, 100, 300, 27), healthBarBGTexture1);//drawn image - location x,y / dimensions w,h

        GUI.DrawTexture(new Rect(15, 100, playerHealtBarWidht, 27), healthBarBGTexture2);

        GUI.matrix = svMat; // restore matrix

    }
    //when the player's body collides with the objects with tag(healthKit)
    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("Colliding");
        // A health kit restores the full 300 width. An ammo kit refills the magazine and resets
        // the reserve to 90.
        if (other.tag == "healthKit")
        {
            playerHealtBarWidht = 300;
        }

        if (other.tag == "bulletsKit")
        {
            currentMagzine_bulletsCount = maxBulletsPerMagzine;
            totalBullets = 90;
        }
    }

}
