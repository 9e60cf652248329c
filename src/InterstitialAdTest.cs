using UnityEngine;
using AudienceNetwork;

/// <summary>
/// Keeps one Audience Network interstitial loaded in the menu. ShowInterstitial shows it once it has
/// loaded, then loads the next.
/// </summary>
public class InterstitialAdTest : MonoBehaviour
{
    public static InterstitialAdTest instance;
    public string placementId = "YOUR_PLACEMENT_ID";

    InterstitialAd interstitialAd;
    bool isLoaded;

    void Awake()
    {
        instance = this;
        LoadInterstitial();
    }

    public void LoadInterstitial()
    {
        isLoaded = false;
        interstitialAd = new InterstitialAd(placementId);
        interstitialAd.InterstitialAdDidLoad = delegate ()
        {
            isLoaded = true;
        };
        interstitialAd.LoadAd();
    }

    public void ShowInterstitial()
    {
        if (isLoaded)
        {
            interstitialAd.Show();
            LoadInterstitial();
        }
    }
}
