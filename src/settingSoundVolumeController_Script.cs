/*
 * Draws a volume settings screen laid out at 1024x768 and scaled to the real screen, with music
 * and effects bars whose width is the stored level. Start loads both widths from PlayerPrefs and
 * finds the sound controller that OnGUI's buttons message. Each plus or minus click plays a button
 * sound, steps the width by 30, saves it, then asks the controller for the volume change.
 */
using System;
using UnityEngine;

[Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour
{
	/// <summary>
	/// Reference resolution that all GUI rectangles are written in; OnGUI divides the screen size
	/// by it.
	/// </summary>
	private float originalWidth;

	private float originalHeight;

	private Vector3 scale;

	public GUISkin skin;

	public StartUpSoundController_Script startUpSoundController;

	public Texture progressBarTexture;

	public Texture settingsTexture;

	public Texture progressBarBGTexture;

	/// <summary>
	/// Filled width of the music bar in design pixels; starting from 300, the steps keep it a
	/// multiple of 30 between 0 and 300.
	/// </summary>
	public int progressBarWidth_Sound;

	public int progressBarWidth_FX;

	public GUIStyle bgLayerStyle;

	public GUIStyle settingTitle;

	public GUIStyle plusButtonStyle;

	public GUIStyle minusButtonStyle;

	public GUIStyle backButtonStyle;

	public GUIStyle musicLabelStyle;

	public GUIStyle fxLabelStyle;

	public settingSoundVolumeController_Script()
	{
		this.originalWidth = 1024f;
		this.originalHeight = 768f;
		this.progressBarWidth_Sound = 300;
		this.progressBarWidth_FX = 300;
	}

	public virtual void Start()
	{
		if (PlayerPrefs.HasKey("progressBarWidth_Sound"))
		{
			this.progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
		}
		else
		{
			this.progressBarWidth_Sound = 300;
		}
		this.progressBarWidth_FX = ((!PlayerPrefs.HasKey("progressBarWidth_FX"))? 300 : PlayerPrefs.GetInt("progressBarWidth_FX"));
		// Null when no such object is in the scene, in which case any button click below throws on
		// SendMessage.
		this.startUpSoundController = (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
	}

	public virtual void OnGUI()
	{
		// For a 2048x1536 screen this gives a scale of 2, so the bar at x 390 draws at x 780.
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1;
		// Saved so it can be put back at the end and later GUI code is not scaled.
		Matrix4x4 matrix = GUI.matrix;
		GUI.skin = this.skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		GUI.skin.label.fontSize = 30;
		GUI.Box(new Rect(0, 0, this.originalWidth, this.originalHeight), "FinishLine", this.bgLayerStyle);
		if (GUI.Button(new Rect(95, 670, 200, 100), "Plus Button", this.backButtonStyle))
		{
			this.startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("MenuScene");
		}
		// The background is always the full 300 wide; the fill drawn over it at the same spot
		// shows the current level.
		GUI.DrawTexture(new Rect(390, 360, 300, 27), this.progressBarBGTexture);
		GUI.DrawTexture(new Rect(390, 360, this.progressBarWidth_Sound, 27), this.progressBarTexture);
		if (GUI.Button(new Rect(720, 340, 50, 66), "Plus Button", this.plusButtonStyle))
		{
			this.startUpSoundController.SendMessage("playButtonSound");
			this.soundProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_Sound", this.progressBarWidth_Sound);
			this.startUpSoundController.SendMessage("soundVolumeInc");
		}
		if (GUI.Button(new Rect(320, 340, 50, 66), "Plus Button", this.minusButtonStyle))
		{
			this.startUpSoundController.SendMessage("playButtonSound");
			this.soundProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_Sound", this.progressBarWidth_Sound);
			this.startUpSoundController.SendMessage("soundVolumeDec");
		}
		GUI.DrawTexture(new Rect(390, 520, 300, 27), this.progressBarBGTexture);
		GUI.DrawTexture(new Rect(390, 520, this.progressBarWidth_FX, 27), this.progressBarTexture);
		if (GUI.Button(new Rect(720, 500, 50, 66), "Plus Button", this.plusButtonStyle))
		{
			this.startUpSoundController.SendMessage("playButtonSound");
			this.FXProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_FX", this.progressBarWidth_FX);
			this.startUpSoundController.SendMessage("FXVolumeInc");
		}
		if (GUI.Button(new Rect(320, 500, 50, 66), "Plus Button", this.minusButtonStyle))
		{
			this.startUpSoundController.SendMessage("playButtonSound");
			this.FXProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_FX", this.progressBarWidth_FX);
			this.startUpSoundController.SendMessage("FXVolumeDec");
		}
		GUI.Label(new Rect(500, 300, 200, 200), "MUSIC", this.musicLabelStyle);
		GUI.Label(new Rect(440, 460, 200, 200), "SOUNDS FX", this.musicLabelStyle);
		GUI.matrix = matrix;
	}

	public virtual void soundProgressInc()
	{
		// At 300 the step is refused; from 270 it reaches 300.
		if (this.progressBarWidth_Sound < 300)
		{
			this.progressBarWidth_Sound += 30;
		}
	}

	public virtual void soundProgressDec()
	{
		// At 0 there is no further decrease; from 30 one step gives 0.
		if (this.progressBarWidth_Sound > 0)
		{
			this.progressBarWidth_Sound -= 30;
		}
	}

	public virtual void FXProgressInc()
	{
		if (this.progressBarWidth_FX < 300)
		{
			this.progressBarWidth_FX += 30;
		}
	}

	public virtual void FXProgressDec()
	{
		if (this.progressBarWidth_FX > 0)
		{
			this.progressBarWidth_FX -= 30;
		}
	}

	public virtual void Main()
	{
	}
}
