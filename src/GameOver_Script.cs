/*
 * Shows a game-over panel while the static gameOver flag is set, by PlayerController.PlayerDie or
 * by holding G, freezing time and offering replay and main-menu buttons laid out on a 1024x768
 * canvas scaled to the screen.
 */
using UnityEngine;

public class GameOver_Script : MonoBehaviour
{
    private float originalWidth = 1024;
    private float originalHeight = 768;
    private Vector3 scale;
    private GUISkin skin;

    public GUIStyle bgLayerStyle;


    public GUIStyle replayGamesButtonSyle;
    public GUIStyle mainMenuButtonSyle;
    public GUIStyle title;
    static public bool gameOver;


    public bool restarted;

    public bool called_mainMenu;

    // Use this for initialization
    public void Start()
    {
        gameOver = false;
        // Start clears the flag and restores time, so a freshly loaded scene always begins
        // unpaused.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKey(KeyCode.G))
        {
            gameOver = true;
        }
    }

    public void OnGUI()
    {
        //set up scaling
        scale.x = Screen.width / originalWidth; // calculate hor scale
        // Example: on a 2048x1536 screen both scales are 2, so the panel Rect(250, 200, 600, 500)
        // spans 500 to 1700 pixels across.
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix
        GUI.skin = skin;
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin.button.fontSize = 20;


        if (gameOver)
        {
            PlayerPrefs.SetInt("Pause", 1);
            // Applied on every OnGUI pass while gameOver holds; only the two button paths set it
            // back to 1.
            Time.timeScale = 0;
            GUI.Box(new Rect(250, 200, 600, 500), string.Empty, bgLayerStyle);
            if (GUI.Button(new Rect(420, 500, 250, 100), string.Empty, replayGamesButtonSyle))
            {
                restarted = true;							
            }
            if (GUI.Button(new Rect(420, 370, 250, 100), string.Empty, mainMenuButtonSyle))
            {
                called_mainMenu = true;
            }
            if (restarted)
            {
				// Health is static and survives the reload, so it is refilled to 200 first;
				// otherwise PlayerDie would raise game over again at once.
				PlayerController.playerHealtBarWidht = 200;
				Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
                restarted = false;
                gameOver = false;
            }
            if (called_mainMenu)
            {
                PlayerPrefs.SetInt("GameOverAd", 1);
                Time.timeScale = 1;
                PlayerController.playerHealtBarWidht = 200;
                Application.LoadLevel("MenuScene");
                called_mainMenu = false;
                gameOver = false;
            }

        }
        // reset matrix
        GUI.matrix = svMat;
    }
}
