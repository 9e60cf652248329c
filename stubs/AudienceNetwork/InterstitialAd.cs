// Stand-in for the Audience Network ad service's interstitial: LoadAd reports a load at once
// through InterstitialAdDidLoad, and Show records and prints that the ad was shown.
using System;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        /// <summary>How many interstitials were shown (the stand-in's own record).</summary>
        public static int shown;

        public FBInterstitialAdBridgeCallback InterstitialAdDidLoad { get; set; }

        public InterstitialAd(string placementId) { }

        public void LoadAd() => InterstitialAdDidLoad?.Invoke();

        public bool Show()
        {
            shown++;
            Console.WriteLine("interstitial ad shown");
            return true;
        }
    }
}
