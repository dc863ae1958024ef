using UnityEngine;
using System.Collections;

public class StartWaves : MonoBehaviour {

    public static int EnemiesCounter;
    public static int WavesCounter;
    public static bool IsStartWave;
    public static bool IsWaveTextureShown;


	public GameObject[] textureWaves;

    public GameObject wave01_prefab;
    public GameObject wave02_prefab;
    public GameObject wave03_prefab;
    public GameObject wave04_prefab;
    public GameObject wave05_prefab;

    public GameObject gameComplete;
	public int enemyCounted;
	public bool enemyFinished;

	// Use this for initialization
	public virtual void Start () 
    {
        WavesCounter = 0;
        IsStartWave = true;
		enemyFinished = false;
        IsWaveTextureShown = true;
	}
	
	// Update is called once per frame
	public virtual void Update () 
    {
		//check to see if all the enemies are destroyed and check to see if the enemy counter is 0
		// if it is then show the game complete screen
		if(enemyFinished == true && EnemiesCounter == 0)
		{
#if UNITY_ANDROID
        int unlockedLevel_byPlayer = PlayerPrefs.GetInt("unlockedLevels");
		if (unlockedLevel_byPlayer < Application.loadedLevel - 3) {
			PlayerPrefs.SetInt("unlockedLevels", Application.loadedLevel - 3);
		}
#endif

			StartCoroutine(delayGameOver());
			// Cleared so the game complete screen is started once, not on every frame.
			enemyFinished = false;
		}

        if (IsStartWave)
            StartCoroutine(Do());
	}

	public virtual void OnGUI()
	{
        if (IsStartWave)
        {
            textureWaves[WavesCounter].SetActive(true);
        } 

        else
        {
            for ( int  i = 0; i < textureWaves.Length; i++)
            {
                textureWaves[i].SetActive(false);
            }
        }
	}

    public  virtual IEnumerator  Do()
    {

        if (IsWaveTextureShown)
        {
            Debug.Log("Do now");
            IsWaveTextureShown = false;

            yield return new WaitForSeconds(5);


            if (WavesCounter <= 5)
            {
                PlayerController.currentMagzine_bulletsCount = 30;
                PlayerController.totalBullets = 90;

                if (WavesCounter < 1)
                {
                    Instantiate(wave01_prefab, Vector3.zero, Quaternion.identity);
					EnemiesCounter=enemyCounted;
					enemyFinished = true;
                }
                else if (WavesCounter == 1)
                {
                    int unlockedLevel_byPlayer = PlayerPrefs.GetInt("unlockedLevels");
					if (unlockedLevel_byPlayer < Application.loadedLevel - 3) {
						PlayerPrefs.SetInt("unlockedLevels", Application.loadedLevel - 3);
					}
					
					Time.timeScale = 0;
                    gameComplete.SetActive(true);
                }
                else if (WavesCounter <= 3)
                {
                    Instantiate(wave03_prefab, Vector3.zero, Quaternion.identity);
                    EnemiesCounter = 5;
                }
                else if (WavesCounter <= 4)
                {
                    Instantiate(wave04_prefab, Vector3.zero, Quaternion.identity);
                    EnemiesCounter = 6;
                }
                else if (WavesCounter <= 5)
                {
                    Instantiate(wave05_prefab, Vector3.zero, Quaternion.identity);
                    EnemiesCounter = 8;
                }

                IsStartWave = false;
            }
            IsWaveTextureShown = true;
            
            Debug.Log("Do 2 seconds later");
        }
    }

	// function to show gameOver UI
	public virtual void  ShowgameOver()
	{
		StartCoroutine(delayGameOver());
	}

	// coroutine for gameOver
	public virtual IEnumerator  delayGameOver()
	{
        PlayerPrefs.SetInt("GameOverAd", 1);

		yield return new WaitForSeconds(0.5f);
		
		Time.timeScale = 0;

		gameComplete.SetActive(true);
	}
}
