// Stand-in for the AdMob ad plug-in: there is no ad service here, so it shows no ad and only logs
// each call.
using UnityEngine;

public class AndroidAdMobController
{
    public static AndroidAdMobController instance = new AndroidAdMobController();

    public void LoadInterstitialAd()
    {
        Debug.Log("ad stand-in: interstitial loaded (no ad)");
    }

    public void ShowInterstitialAd()
    {
        Debug.Log("ad stand-in: interstitial shown (no ad)");
    }
}
