using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Keeps one interstitial loaded; PressForInterstitial shows it and loads the next.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public string adUnitId;
    IGoogleMobileAdsInterstitialClient interstitial;

    void Start()
    {
        interstitial = new InterstitialClient();
        interstitial.CreateInterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest());
    }

    public void PressForInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.ShowInterstitial();
            interstitial.LoadAd(new AdRequest());
        }
    }
}
