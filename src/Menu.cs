/*
 * Draws the main menu on a 1024x768 canvas scaled to the screen: a full-canvas background and
 * three image buttons along the bottom that start the loading scene, open the sound settings scene
 * or open a store page, each first storing 1 under GameOverAd in PlayerPrefs.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{

    public float originalWidth = 1024;
    public float originalHeight = 768;
    public Vector3 scale;
    public Texture bgTexture;

    public GUIStyle playTexture;
    public GUIStyle settingTexture;
    public GUIStyle moreTexture;

    public StartUpSoundController_Script startUpSoundController;

    public void Start()
    {
        startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
    }

    public void OnGUI()
    {
        //set up scaling
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1f;
        var svMat = GUI.matrix; // save current matrix

        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bgTexture);
        // All three buttons share y = 768 / 2 + 270 = 654 and are 85 high, so they end at 739,
        // inside the canvas.
        if (GUI.Button(new Rect(700, originalHeight / 2 + 270, 256, 85), string.Empty, playTexture))
        {
            PlayerPrefs.SetInt("GameOverAd", 1);
			// Health is static, so it is refilled to 200 before a new game begins.
			PlayerController.playerHealtBarWidht = 200;
            Application.LoadLevel("loadingScene");
        }


        if (GUI.Button(new Rect(400, originalHeight / 2 + 270, 256, 85), string.Empty, settingTexture))
        {
            PlayerPrefs.SetInt("GameOverAd", 1);
            Application.LoadLevel("settingsSoundMenu");
        }

        if (GUI.Button(new Rect(100, originalHeight / 2 + 270, 256, 85), string.Empty, moreTexture))
        {
            PlayerPrefs.SetInt("GameOverAd", 1);
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }

        GUI.matrix = svMat; // restore matrix
    }
}
