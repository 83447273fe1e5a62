// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad network is reached. An
// interstitial is loaded only when a test's own call fills the next load.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        static bool fillNext;
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>For a test: the next LoadAd of any interstitial succeeds.</summary>
        public static void FillNextLoad()
        {
            fillNext = true;
        }

        internal static void Clear()
        {
            fillNext = false;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = fillNext;
            fillNext = false;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Host.Print("Interstitial " + adUnitId + " shown");
            }
        }
    }
}
