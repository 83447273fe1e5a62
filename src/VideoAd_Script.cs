/*
 * Plays a Unity Ads "rewardedVideo" and applies a reward once the ad reports ShowResult.Finished.
 * Yes closes the confirmation Popup raised by BringPopUp and starts VideoAd, whose callback adds
 * 100 coins and flashes a "Congratulations" panel. SimpleVedioBike's callback instead records the
 * cycle in BikeSelectionScript.BycycleIndex as purchased and equipped. When no ad is ready, a
 * "Failvideo" panel is flashed. Panels are shown by scaling them to 0.6 and hidden when renable
 * scales them to 0 a second later; they must stay active, because GameObject.Find only returns
 * active objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 
using UnityEngine.Networking;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems; 

#pragma warning disable 649
#pragma warning disable 414


public class VideoAd_Script : MonoBehaviour
{
	public GameObject[] LockForBikeSlection;
	public GameObject[] LockForPlayerSlection;
	public GameObject Popup;
	public GameObject coins;


	public GameObject ShowCase;
	public GameObject ShowCaseBike;
	public GameObject playerSecletion;
	public GameObject bikeSelection; 
	public GameObject buy;
	public GameObject watchVideo;
	public GameObject popupoff;

	/// <summary>
	/// Counts CoinSpawner calls; on the 11th call the value passes 10 and the coins are cleared.
	/// </summary>
	int countCoins;
	
	 
	 
	void Start()
	{     
 	}

	public void BringPopUp()
	{    
		if (bikeSelection.activeInHierarchy)
		{
		}

		Popup.SetActive(true);
	}
	public void Yes()
	{   
		if (bikeSelection.activeInHierarchy)
		{
		}
		Popup.SetActive(false);
		VideoAd();
	}

	public void No()
	{ 
		if (bikeSelection.activeInHierarchy)
		{

			Debug.Log("Bike Slecetion is active");
		}
		Popup.SetActive(false);
	}





	/// <summary>
	/// The reward is granted in the callback, not here, because the ad result is only reported once
	/// playback ends.
	/// </summary>
	public void VideoAd()
	{ 
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;
		if (Advertisement.IsReady())
		{
			Advertisement.Show("rewardedVideo", options);
		}else{
				if (GameObject.Find("Failvideo")){
				
				     // Scale 0.6 makes the panel visible, and renable sets it back to 0 after one
				     // second; each GameObject.Find call here searches the scene again.
				     GameObject.Find("Failvideo").GetComponent<RectTransform>().localScale =  new Vector2 (.6f,.6f);
					 

					 if (bikeSelection.activeInHierarchy)
					 {
					 }


					  StartCoroutine(renable(GameObject.Find("Failvideo"), 1));
				}
		}
	}




	 /// <summary>
	 /// Hides popupoff first, then plays the same placement as VideoAd but reports the result to
	 /// AdCallbackHandlerBikeOpen.
	 /// </summary>
	 public void SimpleVedio()
	{   

		popupoff.SetActive(false);
		
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandlerBikeOpen;
		if (Advertisement.IsReady())
		{
			Advertisement.Show("rewardedVideo", options);
		} else{
				if (GameObject.Find("Failvideo")){
				
				     GameObject.Find("Failvideo").GetComponent<RectTransform>().localScale =  new Vector2 (.6f,.6f);
					 if (bikeSelection.activeInHierarchy)
					 {
					 }


					  StartCoroutine(renable(GameObject.Find("Failvideo"), 1));
				}
		}
	}

	public void SimpleVedioBike()
	{
		popupoff.SetActive(false);
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandlerCycleOpen;
		if (Advertisement.IsReady())
		{
			Advertisement.Show("rewardedVideo", options);
		}
		else
		{
			if (GameObject.Find("Failvideo"))
			{

				GameObject.Find("Failvideo").GetComponent<RectTransform>().localScale = new Vector2(.6f, .6f);
				if (bikeSelection.activeInHierarchy)
				{
				}


				StartCoroutine(renable(GameObject.Find("Failvideo"), 1));
			}
		}
	}



	/// <summary>
	/// Only a Finished result pays out; Skipped or Failed leave everything unchanged. GetInt
	/// returns 0 for a missing key, so a first reward stores 100, and 250 coins become 350.
	/// </summary>
	void AdCallbackHandler(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins")+100);
			if (GameObject.Find("Congratulations")){

			   if (bikeSelection.activeInHierarchy)
			   {
			   }
			   
			   GameObject.Find("Congratulations").GetComponent<RectTransform>().localScale =  new Vector2 (.6f,.6f);
		       StartCoroutine(renable(GameObject.Find("Congratulations"), 1));
			}
		}
	}




	void AdCallbackHandlerBikeOpen(ShowResult result)
	{      
		if (result == ShowResult.Finished)
		{   
			if (bikeSelection.activeInHierarchy)
			{
			}
		} 
	}
	/// <summary>
	/// Indexes 1 to 3 each set "isCycle{n}Purchased" to 1 and make n the "PlayerBike"; for example,
	/// index 2 writes "isCycle2Purchased". Any other index changes nothing, and only index 1 also
	/// hides watchVideo.
	/// </summary>
	void AdCallbackHandlerCycleOpen(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			if (bikeSelection.activeInHierarchy)
			{
			}
     
			if (BikeSelectionScript.BycycleIndex == 1)
			{
				PlayerPrefs.SetInt("isCycle" + BikeSelectionScript.BycycleIndex + "Purchased", 1);
				PlayerPrefs.SetInt("PlayerBike", 1);
				buy.SetActive(false);
				watchVideo.SetActive(false);
			}
			if (BikeSelectionScript.BycycleIndex == 2)
			{
				Debug.Log("2nd Cycle");

				PlayerPrefs.SetInt("isCycle" + BikeSelectionScript.BycycleIndex + "Purchased", 1);
				PlayerPrefs.SetInt("PlayerBike", 2);
				buy.SetActive(false);
			}
			if (BikeSelectionScript.BycycleIndex == 3)
			{
				PlayerPrefs.SetInt("isCycle" + BikeSelectionScript.BycycleIndex + "Purchased", 1);
				PlayerPrefs.SetInt("PlayerBike", 3);
				buy.SetActive(false);
			}
		}
	}




	/// <summary>
	/// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the panel stays visible until
	/// time resumes.
	/// </summary>
	IEnumerator renable(GameObject obj, float sec)
	{
		yield return new WaitForSeconds(sec);
		if (bikeSelection.activeInHierarchy)
		{
		}

		obj.GetComponent<RectTransform>().localScale =  new Vector2 (0f,0f);

	}



	/// <summary>
	/// Destroys, after one second, every active GameObject whose name contains "coin"; the match is
	/// case-sensitive, so "Coin" is not matched. CancelInvoke stops any Invoke or InvokeRepeating
	/// of this method on this component, so it is not called again.
	/// </summary>
	void CoinSpawner(){
			countCoins++;
			if(countCoins > 10){
			CancelInvoke("CoinSpawner");	
				GameObject[] gos = FindObjectsOfType(typeof(GameObject)) as GameObject[];
				for (int i = 0; i < gos.Length; i++)
				{
					if(gos[i].name.Contains("coin")){
						Destroy(gos[i], 1f);
					}

				}
			}
	}
	 
}
