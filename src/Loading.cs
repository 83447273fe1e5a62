/*
 * Shows an ad on start, waits three seconds, then asynchronously loads the scene named in
 * LevelSelection_Script.loadedLevelName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Loading : MonoBehaviour {
    public AdsManager ad;
    public GameObject[] OffAudio;
    // Use this for initialization
    IEnumerator Start()
    {
        ad.ShowAds();
        // WaitForSeconds counts scaled time, so this wait stalls while timeScale is 0.
        yield return new WaitForSeconds(3);
        
        Application.LoadLevelAsync(LevelSelection_Script.loadedLevelName);
    }
    IEnumerator ShowAdWhenReady () {
        while (!Advertisement.IsReady()) {
            yield return null;
        }
        Advertisement.Show ();
    }
    void OnEnable()
    {
    }
	
}
