/*
 * Drives one enemy: while alive it sends its NavMeshAgent to a randomly picked target transform,
 * and when it has nearly stopped it turns toward the object named CameraPivot, fires raycasts that
 * lower the shared player health and triggers the linked EnemyMuzzulFlash. Shots arrive as
 * EnemyBodyShot and EnemyHeadShot messages; the fatal one sets isDestroy, stops all further
 * behaviour and removes the object three seconds later.
 */
using System;
using UnityEngine;

public class EnemyAI : MonoBehaviour
{

    private bool IsFiring;

    private float nextMove;
    private float moveRate;

    private float nextFire;
    private float fireRate;

    public float rotation;
    public Transform[] target;

    public RaycastHit hit;

    public int bulletHits;
    public bool isDestroy;

    public int indexes;

    public EnemyMuzzulFlash other;

    private GameObject hitTarget;
    public float playerHealthDecreaseValue;

    public EnemyAI()
    {
        nextMove = 0.01f;
        moveRate = 15.0f;

        nextFire = 0.01f;
        fireRate = 0.05f;

        rotation = 8;
        bulletHits = 3;
    }

    // Use this for initialization
    public void Start()
    {
        isDestroy = false;
        // Random.Range with int bounds excludes the upper one, so indexes is 0 to 3 and target
        // must hold at least four transforms.
        indexes = UnityEngine.Random.Range(0, 4);

    }

    // Update is called once per frame
    public void Update()
    {

        hitTarget = GameObject.Find("CameraPivot");


        EnemiesBehaviour();

    }

    public void EnemyBodyShot()
    {
        if (isDestroy == false)
        {

            bulletHits--;
            // Starting from 3, the third body shot reaches zero; isDestroy then stops later calls
            // from decrementing or counting the kill again.
            if (bulletHits == 0)
            {       
                GetComponent<NavMeshAgent>().enabled = false;
                isDestroy = true;
                // The guard keeps the counter at zero or above; PlayerController raises
                // StartWaves.IsStartWave whenever it reads zero.
                if (StartWaves.EnemiesCounter > 0)
                {
                    StartWaves.EnemiesCounter--;
                }
                animation.Play("MG_Die_on_belt");
                Destroy(transform.gameObject, 3);
            }
            Debug.Log("I m Body" + bulletHits);
        }

    }

    /// <summary>
    /// A head shot kills at once and, like the third body shot, updates the wave counter.
    /// </summary>
    public void EnemyHeadShot()
    {
        if (isDestroy == false)
        {
            Debug.Log("I m Head");
            isDestroy = true;
            if (StartWaves.EnemiesCounter > 0)
            {
                StartWaves.EnemiesCounter--;
            }
            animation.Play("MG_Die_on_belt");
            Destroy(transform.gameObject, 3);
        }

    }

    public void EnemiesBehaviour()
    {
        if (isDestroy == false)
        {
            NavMeshAgent agent = gameObject.GetComponent<NavMeshAgent>();
            agent.SetDestination(target[indexes].transform.position);
            // Speed under 0.2 is taken as having arrived; while it moves, or on the frame after a
            // new move is chosen, the else branch plays the run animation and clears IsFiring.
            if ((agent.velocity.magnitude < 0.2f) && IsFiring == false)
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(hitTarget.transform.position - transform.position), (rotation * Time.deltaTime));
                if (Time.time > nextFire)
                {
                    other.enemyMuzzulFlash = true;
                    // With fireRate at 0.05 an enemy can fire about twenty raycasts a second,
                    // each taking playerHealthDecreaseValue from the bar.
                    nextFire = Time.time + fireRate;
                    // The ray starts at height 1.2 along the enemy's forward, so it reaches the
                    // player only once the Slerp has turned the enemy toward the pivot.
                    Vector3 rayOrigin = new Vector3(gameObject.transform.position.x, 1.2f, gameObject.transform.position.z);
                    if (Physics.Raycast(rayOrigin, gameObject.transform.forward, out hit, Mathf.Infinity))
                    {
                        if (hit.transform.tag == "Player")
                        {
                            if (PlayerController.playerHealtBarWidht > 0.06f)
                            {
                                PlayerController.playerHealtBarWidht = PlayerController.playerHealtBarWidht - playerHealthDecreaseValue;
                            }
                        }
                        Debug.DrawLine(rayOrigin, hit.point, Color.red);
                    }
                }
                // Every moveRate seconds, 15 by default, a new index is chosen and IsFiring set,
                // so the next frame skips firing and runs toward the new target.
                if (Time.time > nextMove)
                {
                    IsFiring = true;
                    indexes = UnityEngine.Random.Range(0, 4);
                    nextMove = Time.time + moveRate;
                    animation.Play("MRG_Run");
                }
                if (animation["Fire_standing"].enabled == false)
                {
                    animation["Fire_standing"].speed = 6;
                    animation.Play("Fire_standing");
                }

            }
            else
            {
                animation.Play("MRG_Run");
                IsFiring = false;
            }
        }

    }

}
