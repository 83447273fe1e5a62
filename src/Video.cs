/*
 * On GameOverPanel, Start adds truncated coin rewards, e.g. 2.5 seconds of air time gives 17 and
 * 10.9 seconds left gives 32. Enabling mutes three audio sources.
 */
using UnityEngine;

public class Video : MonoBehaviour {

	public GameObject[] OffAudio;

	void Start () {

		if (gameObject.name == "GameOverPanel")
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
		}
		Invoke("ShowAd",4f);
	}

	void ShowAd()
	{
	}

	void OnEnable()
	{
		OffAudio [0].GetComponent<AudioSource> ().enabled=false;
		OffAudio [1].GetComponent<AudioSource> ().enabled=false;
		OffAudio [2].GetComponent<AudioSource> ().enabled=false;
	}
}
