/*
 * Wraps one Google Mobile Ads interstitial built from id: Start creates and loads it, and ShowAds
 * shows it if loaded or else loads again.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour {

    private InterstitialAd interstitial;
    public string id;
    // Use this for initialization

    void Start () {
        interstitial = new InterstitialAd(id);
        LoadInterstitial();
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
    public  void LoadInterstitial()
    {
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    /// <summary>
    /// Needs Start to have run first so that interstitial exists.
    /// </summary>
    public void ShowAds()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            LoadInterstitial();
        }
    }
}
