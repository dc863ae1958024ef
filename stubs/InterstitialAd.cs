// A plain stand-in for the ad plug-in on the game's "admob" object: ads are not rebuilt, so it only
// says what it was asked for and never shows one.
using UnityEngine;

public class InterstitialAd : MonoBehaviour
{
    void RequestInterstitial()
    {
        Debug.Log("Ad: an interstitial was requested");
    }

    void ShowInterstitial()
    {
        Debug.Log("Ad: no interstitial is shown (stand-in)");
    }
}
