using UnityEngine;

/// <summary>
/// Plays the background music and the button sound. The settings screen sends it the volume
/// messages; each moves the music or the FX volume by a tenth, as each tap moves its bar by 30 of
/// 300.
/// </summary>
public class StartUpSoundController_Script : MonoBehaviour
{
    public AudioClip musicClip;
    public AudioClip buttonClip;

    private AudioSource music;
    private AudioSource fx;

    // Use this for initialization
    public void Start()
    {
        music = gameObject.AddComponent<AudioSource>();
        fx = gameObject.AddComponent<AudioSource>();
        // The settings screen saves the bar widths out of 300; nothing saved means full volume.
        music.volume = PlayerPrefs.HasKey("progressBarWidth_Sound") ? PlayerPrefs.GetInt("progressBarWidth_Sound") / 300f : 1;
        fx.volume = PlayerPrefs.HasKey("progressBarWidth_FX") ? PlayerPrefs.GetInt("progressBarWidth_FX") / 300f : 1;
        fx.clip = buttonClip;
        music.clip = musicClip;
        music.loop = true;
        music.Play();
    }

    public void playButtonSound()
    {
        fx.Play();
    }

    public void soundVolumeInc()
    {
        music.volume = Mathf.Clamp(music.volume + 0.1f, 0, 1);
    }

    public void soundVolumeDec()
    {
        music.volume = Mathf.Clamp(music.volume - 0.1f, 0, 1);
    }

    public void FXVolumeInc()
    {
        fx.volume = Mathf.Clamp(fx.volume + 0.1f, 0, 1);
    }

    public void FXVolumeDec()
    {
        fx.volume = Mathf.Clamp(fx.volume - 0.1f, 0, 1);
    }
}
