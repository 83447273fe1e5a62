/*
 * Awards coins and advances the stored level each time this object is enabled, using PlayerPrefs
 * for all of it. OnEnable picks a bonus from SelectLevel and adds it to TotalCoins, together with
 * scores from BikeCamera.airTime and CountDown.myTimeLeftcheck. It then moves SelectLevel on and
 * sets a Level key to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionComplete : MonoBehaviour {

	/// <summary>
	/// Public and static, so the last bonus stays readable; it is 0 after an enable whose
	/// SelectLevel has no branch.
	/// </summary>
	public static int missionCompleteBonus;

	void OnEnable(){
		
		missionCompleteBonus = 0;
		
			// Levels 0 to 8 get 250 plus 50 per level, added with air time times 7 and time left
			// times 3, each truncated separately. For example, level 2 with 3.5 air time and 10.2
			// seconds left gives 350 + 24 + 30 = 404 coins. Any other level adds nothing.
			if (PlayerPrefs.GetInt ("SelectLevel") == 0) {
				missionCompleteBonus = 250;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 1) { 
			Debug.Log ("Mission Cpmlete ho gya");
				missionCompleteBonus = 300;
			int totalscore=PlayerPrefs.GetInt ("TotalCoins")+missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3);
				Debug.Log (missionCompleteBonus + " Score ");
				PlayerPrefs.SetInt ("TotalCoins",totalscore);
			
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 2) {
				missionCompleteBonus = 350;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 3) { 
				missionCompleteBonus = 400;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 4) { 
				missionCompleteBonus = 450;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 5) {
				missionCompleteBonus = 500;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 6) {
				missionCompleteBonus = 550;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 7) { 
				missionCompleteBonus = 600;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
				Debug.Log ("se;ected level"+PlayerPrefs.GetInt("SelectLevel")+" and Mission Bonus "+missionCompleteBonus);
			} else if (PlayerPrefs.GetInt ("SelectLevel") == 8) { 
				missionCompleteBonus = 650;
				PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") + missionCompleteBonus + (int)(BikeCamera.airTime*7) + (int)(CountDown.myTimeLeftcheck*3));
			}

		// SelectLevel is advanced first, so the key on the next line uses the new value plus 1:
		// finishing level 3 stores 4 and sets Level5 to 1. From 16 up, play wraps to level 1.
		if (PlayerPrefs.GetInt ("SelectLevel") < 16) {
			PlayerPrefs.SetInt ("SelectLevel", PlayerPrefs.GetInt ("SelectLevel") + 1);
			PlayerPrefs.SetInt ("Level" + (PlayerPrefs.GetInt ("SelectLevel")+1), 1);
		} else if(PlayerPrefs.GetInt ("SelectLevel") >= 16){
			PlayerPrefs.SetInt ("SelectLevel", 1);
			PlayerPrefs.SetInt ("Level" + (1), 1);
		}
	}
}
