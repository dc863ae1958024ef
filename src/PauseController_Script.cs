/*
 * Shows a pause panel while the static paused flag is set, by Escape, P or PlayerController's
 * pause button, freezing time and offering resume, replay and main-menu buttons on a 1024x768
 * canvas scaled to the screen. The flag is static so PlayerController can set it and skip touch
 * input while it holds.
 */
using UnityEngine;

public class PauseController_Script : MonoBehaviour
{
    private float originalWidth = 1024;
    private float originalHeight = 768;
    private Vector3 scale;
    private GUISkin skin;
    static public bool paused;
    public bool resumed;

    public bool restarted;

    public bool called_mainMenu;
    public GUIStyle bgLayerStyle;

    public GUIStyle pausetitle;
    public GUIStyle resumeButtonSyle;
    public GUIStyle replayGamesButtonSyle;
    public GUIStyle mainMenuButtonSyle;

    // Use this for initialization
    public void Start()
    {
        paused = false;
        Time.timeScale = 1;
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            paused = true;
        }
        // GetKey fires every frame P is held and GetKeyDown only on the press, but both only set
        // paused to true.
        if (Input.GetKey(KeyCode.P))
        {
            paused = true;
        }
    }

    public void OnGUI()
    {
        //set up scaling
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix
        GUI.skin = skin;
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.skin.button.fontSize = 20;


        if (paused)
        {
            PlayerPrefs.SetInt("Pause", 1);
            // Applied on every OnGUI pass while paused; each button path sets it back to 1 before
            // resuming or loading a scene.
            Time.timeScale = 0;
            GUI.Box(new Rect(250, 200, 600, 500), string.Empty, bgLayerStyle);
            if (GUI.Button(new Rect(450, 570, 200, 100), string.Empty, resumeButtonSyle))
            {
                resumed = true;
            }
            if (GUI.Button(new Rect(450, 470, 200, 100), string.Empty, replayGamesButtonSyle))
            {
                restarted = true;
            }
            if (GUI.Button(new Rect(450, 370, 200, 100), string.Empty, mainMenuButtonSyle))
            {
                called_mainMenu = true;
            }
            // Clicks only set flags, which are handled in the same pass once all three buttons are
            // drawn.
            if (resumed)
            {
                Time.timeScale = 1;
                resumed = false;
                paused = false;
            }
            if (restarted)
            {
                Time.timeScale = 1;
                // Reloading runs Start again, which clears paused, so the flag is not cleared
                // here.
                Application.LoadLevel(Application.loadedLevel);
                restarted = false;
            }
            if (called_mainMenu)
            {
                Time.timeScale = 1;
                Application.LoadLevel("MenuScene");
                called_mainMenu = false;
                paused = false;
            }

        }
    }
}
