/*
 * Holds a static unityGameID string; both methods have empty bodies.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Ad_Controller : MonoBehaviour
{
    public static string unityGameID;
    void Start()
    {

    }
    void waitForChartBoost()
    {
    }
}
