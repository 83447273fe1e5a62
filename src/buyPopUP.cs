/*
 * Applies the player's answer in a purchase dialog, passed as a button name to BtnController.
 * "YesCycle" buys the cycle at BikeSelectionScript.BycycleIndex and "Yes" buys the bike at
 * PlayerSelection_Script.BIKEIndex; each deducts a fixed price from the "TotalCoins" PlayerPrefs
 * key and closes this popup. "No" only closes it and shows the cycle selection again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class buyPopUP : MonoBehaviour
{
	
	public GameObject[] Locks;
	public GameObject showCase;
	public GameObject dogSelection;
	public GameObject showCaseCycle;
	public GameObject dogSelectionCycle;
	public GameObject congrats;
	public Text dogPriceText;
	public static int BIKECost;


	void Start()
	{

	}

	/// <summary>
	/// Any name other than the three cases falls through the switch and changes nothing.
	/// </summary>
	public void BtnController(string btnName)
	{
		switch (btnName)
		{
			
			case "YesCycle":
				// The purchased flag is written for any index. Only indexes 0 to 4 also deduct a
				// price, from 1000 for index 0 up to 10000 for index 4, and set
				// "PlayerUnLockBik{n}".
				PlayerPrefs.SetInt("isCycle" + BikeSelectionScript.BycycleIndex + "Purchased", 1);
				if (BikeSelectionScript.BycycleIndex == 0)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
					PlayerPrefs.SetInt("PlayerUnLockBik0", 1);
				}
				if (BikeSelectionScript.BycycleIndex == 1)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 2000);
					PlayerPrefs.SetInt("PlayerUnLockBik1", 1);
				}
				if (BikeSelectionScript.BycycleIndex == 2)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 3000);
					PlayerPrefs.SetInt("PlayerUnLockBik2", 1);
				}
				if (BikeSelectionScript.BycycleIndex == 3)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 5000);
					PlayerPrefs.SetInt("PlayerUnLockBik3", 1);
				}
				if (BikeSelectionScript.BycycleIndex == 4)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 10000);
					PlayerPrefs.SetInt("PlayerUnLockBik4", 1);
				}

				dogSelectionCycle.SetActive(true);
				gameObject.SetActive(false);
				congrats.SetActive(true);
				break;
			case "Yes":
				// Bike unlock keys are one above the index: BIKEIndex 1 costs 1000 and sets
				// "PlayerUnLock2", and index 4 costs 10000 and sets "PlayerUnLock5". Index 0 has
				// no price branch.
				PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
				if (PlayerSelection_Script.BIKEIndex == 1)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 1000);
					PlayerPrefs.SetInt("PlayerUnLock2", 1);
				}
				if (PlayerSelection_Script.BIKEIndex == 2)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 3000);
					PlayerPrefs.SetInt("PlayerUnLock3", 1);
				}
				if (PlayerSelection_Script.BIKEIndex == 3)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 5000);
					PlayerPrefs.SetInt("PlayerUnLock4", 1);
				}
				if (PlayerSelection_Script.BIKEIndex == 4)
				{
					PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - 10000);
					PlayerPrefs.SetInt("PlayerUnLock5", 1);
				}
				Debug.Log("Yes :" + PlayerSelection_Script.BIKEIndex);
				gameObject.SetActive(false);
				break;

			case "No":
				gameObject.SetActive(false);
				dogSelectionCycle.SetActive(true);
				break;
		}
	}
}
