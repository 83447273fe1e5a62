/*
 * Drives a rider selection screen. The static BIKEIndex chooses which rider mesh is shown, which
 * shirt button is highlighted, and whether Play or Buy appears. UI buttons call BtnController and
 * BtnControllerForSideBtn, which move the index and call showBIKEINFO to fill the labels and
 * buttons. Update then reapplies meshes, sprites, lock overlays, the coin total and the purchase
 * state from PlayerPrefs every frame, so it needs at least four meshes and four shirt buttons.
 * Buying only compares TotalCoins with the price before opening a popup, and Play waits one second
 * before switching to level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelection_Script : MonoBehaviour {

	/// <summary>
	/// Lock overlays for riders 2 to 4. Update hides entry 0 for PlayerUnLock2, entry 1 for
	/// PlayerUnLock3 and entry 2 for PlayerUnLock4.
	/// </summary>
	public GameObject[] LockForPlayer;
	/// <summary>
	/// Static, so the selection outlives this component and is reachable by name from other
	/// scripts. 0 is the free rider; 1 to 3 show Play only when their "isBIKE&lt;n&gt;Purchased"
	/// flag is 1.
	/// </summary>
	public static int BIKEIndex = 0;
	public  GameObject buyButton;
	public  GameObject playButton;
	public  GameObject AnotherGameObj;
	/// <summary>
	/// OnEnable replaces this with the component's own object, so the buy popups hide and reshow
	/// this selection panel itself.
	/// </summary>
	public GameObject dogSelection;
	public GameObject buyPopUpSuccess;
	public GameObject buyPopUpFailed;
	public  GameObject levelSelection;
	public GameObject MyCamera;
	/// <summary>
	/// showBIKEINFO sets this to "dog1" to "dog4"; nothing in this class reads it.
	/// </summary>
	public string animation_name;
	public GameObject[] BIKEMeshObjs;
	public GameObject selectionbikes;
	public GameObject Menu;
	public Text BIKEPriceDisplayText;
	public Text headingText;
	public Text totalScore;
	public Text infoText;
	public GameObject PlayerSelection;
	public GameObject BikeSelection;

	/// <summary>
	/// The button and sprite arrays are indexed by rider number. Slot 0 only uses the unlocked
	/// button and sprite, since rider 0 is never locked.
	/// </summary>
	public GameObject[] shirtButtonLocked;
	public GameObject[] shirtButtonUnlocked;

	public Sprite[] shirtSelected;
	public Sprite[] shirtSpriteLockedNormal;
	public Sprite[] shirtSpriteUnlockedNormal;



	void Awake()
	{
		// Restores normal time, so the one-second Invoke behind Play and any animations run even
		// if timeScale was left at 0.
		Time.timeScale=1f;
	}

	void OnPlayBtn()
	{
		playButton.SetActive (true);
	}
	void Start ()
	{
	}

	void OnEnable()
	{


		selectionbikes.SetActive (true);
		// Clears these five flags every time the panel opens, before any rider is chosen.
		PlayerPrefs.SetInt ("GO1", 0);
		PlayerPrefs.SetInt ("GO2", 0);
		PlayerPrefs.SetInt ("GO3", 0);
		PlayerPrefs.SetInt ("GO4", 0);
		PlayerPrefs.SetInt ("GO5", 0);

		dogSelection = gameObject;
		// Rider 0 is skipped, so its buttons keep their last state. For others the key is built
		// from the index, e.g. index 2 gives "isBIKE2Purchased", defaulting to 0 (not bought).
		if (BIKEIndex != 0) {
			if (PlayerPrefs.GetInt ("isBIKE" + BIKEIndex + "Purchased", 0) == 1) {
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
		}

	}


	void Update ()
	{

		// Highlights the selected shirt and resets the others to their normal sprites. Example:
		// index 2 gives both slot-2 buttons shirtSelected[2], while slots 0, 1 and 3 get their
		// normal sprites. An index outside 0 to 3 matches no case and leaves the sprites as they
		// are.
		switch (BIKEIndex) {
		case 0:
			shirtButtonUnlocked [0].GetComponent<Image> ().sprite = shirtSelected [0];
			shirtButtonLocked [1].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [1];
			shirtButtonUnlocked [1].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [1];
			shirtButtonLocked [2].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [2];
			shirtButtonUnlocked [2].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [2];
			shirtButtonLocked [3].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [3];
			shirtButtonUnlocked [3].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [3];
			break;
		case 1:
			shirtButtonLocked [1].GetComponent<Image> ().sprite = shirtSelected [1];
			shirtButtonUnlocked [1].GetComponent<Image> ().sprite = shirtSelected [1];
			shirtButtonUnlocked [0].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [0];
			shirtButtonLocked [2].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [2];
			shirtButtonUnlocked [2].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [2];
			shirtButtonLocked [3].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [3];
			shirtButtonUnlocked [3].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [3];
			break;
		case 2:
			shirtButtonLocked [2].GetComponent<Image> ().sprite = shirtSelected [2];
			shirtButtonUnlocked [2].GetComponent<Image> ().sprite = shirtSelected [2];
			shirtButtonUnlocked [0].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [0];
			shirtButtonLocked [1].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [1];
			shirtButtonUnlocked [1].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [1];
			shirtButtonLocked [3].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [3];
			shirtButtonUnlocked [3].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [3];
			break;
		case 3:
			shirtButtonLocked [3].GetComponent<Image> ().sprite = shirtSelected [3];
			shirtButtonUnlocked [3].GetComponent<Image> ().sprite = shirtSelected [3];
			shirtButtonUnlocked [0].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [0];
			shirtButtonLocked [1].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [1];
			shirtButtonUnlocked [1].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [1];
			shirtButtonLocked [2].GetComponent<Image> ().sprite = shirtSpriteLockedNormal [2];
			shirtButtonUnlocked [2].GetComponent<Image> ().sprite = shirtSpriteUnlockedNormal [2];

			break;
		}



		// Unlock keys are offset by one from the array, so PlayerUnLock2 clears LockForPlayer[0].
		// Locks are only ever hidden here, never shown again.
		if (PlayerPrefs.GetInt ("PlayerUnLock2") == 1) {
			LockForPlayer [0].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("PlayerUnLock3") == 1) {
			LockForPlayer [1].SetActive (false);
		}



		if (PlayerPrefs.GetInt ("PlayerUnLock4") == 1) {
			LockForPlayer [2].SetActive (false);

		}

		// Read every frame, so a coin change made elsewhere shows at once. Adding string.Empty
		// turns the int into text.
		totalScore.text = PlayerPrefs.GetInt ("TotalCoins") + string.Empty;

		// Shows only the selected mesh and hides the other three. This also hides the previous
		// mesh that showNextBIKE and showPreviousBIKE leave active, one frame later.
		if (BIKEIndex == 0) {
			BIKEMeshObjs [0].SetActive (true);
			BIKEMeshObjs [1].SetActive (false);
			BIKEMeshObjs [2].SetActive (false);
			BIKEMeshObjs [3].SetActive (false);
		}
		if (BIKEIndex == 1) {
			BIKEMeshObjs [1].SetActive (true);
			BIKEMeshObjs [2].SetActive (false);
			BIKEMeshObjs [3].SetActive (false);
			BIKEMeshObjs [0].SetActive (false);
		}
		if (BIKEIndex == 2) {
			BIKEMeshObjs [2].SetActive (true);
			BIKEMeshObjs [3].SetActive (false);
			BIKEMeshObjs [1].SetActive (false);
			BIKEMeshObjs [0].SetActive (false);
		}
		if (BIKEIndex == 3) {
			BIKEMeshObjs [3].SetActive (true);
			BIKEMeshObjs [2].SetActive (false);
			BIKEMeshObjs [1].SetActive (false);
			BIKEMeshObjs [0].SetActive (false);
		}


		// Repeats the OnEnable check every frame, so Play and Buy follow the purchase flag as soon
		// as it changes, overriding showBIKEINFO. Index 0 keeps the Play button showBIKEINFO set.
		if (BIKEIndex > 0) {

			if (PlayerPrefs.GetInt ("isBIKE" + BIKEIndex + "Purchased") == 1) {
				playButton.SetActive (true);
				buyButton.SetActive (false);
			}

			else 
			{
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
		}
	}

	/// <summary>
	/// Dispatches UI buttons by exact name, and unknown names do nothing. "ChangeShirt" and "Next"
	/// both step forward; "ChangeShirtPre" and "Previous" both step back.
	/// </summary>
	public  void BtnController (string btnName)
	{
		switch (btnName) 
		{

		case "ChangeShirt":
			
			ChangeShirtFun ();
			break;

		case "ChangeShirtPre":
			showPreviousBIKE ();
			break;

		case "Next":
			showNextBIKE ();
			break;

		case "Previous":
			showPreviousBIKE ();
			break;
		case "PlayToBike":
			
			selectionbikes.SetActive (false);
			BikeSelection.SetActive (true);
			PlayerSelection.SetActive (false);
			break;
		case "Play":
			
			// Invoke runs on scaled time, which Awake set to 1, so PlayButton fires one second
			// later.
			Invoke("PlayButton",1f);
			break;

		case "Buy":
			// purchaseBIKEs hides this panel behind a popup; the meshes are hidden here too.
			// "buyBack" reverses both for the failed popup.
			purchaseBIKEs ();
			selectionbikes.SetActive (false);

			break;

		case "buyBack":
			buyPopUpFailed.SetActive (false);
			dogSelection.SetActive (true);
			selectionbikes.SetActive (true);
			break;
		case "Back":
			// Back hides this panel and the rider meshes, then shows Menu and AnotherGameObj.
			gameObject.SetActive (false);
			selectionbikes.SetActive (false);
			Menu.SetActive (true);

			AnotherGameObj.SetActive (true);

			break;
		}
	}


	/// <summary>
	/// Runs via Invoke from "Play". Deactivating its own object comes last, after which Update
	/// stops.
	/// </summary>
	void PlayButton()
	{
		levelSelection.SetActive (true);
		selectionbikes.SetActive (false);

		gameObject.SetActive (false);
	}

	/// <summary>
	/// Wraps past the end: with four meshes, index 3 steps to 0. Only the new mesh is activated
	/// here.
	/// </summary>
	void showNextBIKE ()
	{
		BIKEIndex++;
		if (BIKEIndex > BIKEMeshObjs.Length - 1) {
			BIKEIndex = 0;
		}

		BIKEMeshObjs [BIKEIndex].SetActive (true);
		showBIKEINFO ();

	}

	/// <summary>
	/// Steps forward exactly like showNextBIKE, with the same wrap to 0.
	/// </summary>
	void ChangeShirtFun ()
	{
		BIKEIndex++;
		if (BIKEIndex > BIKEMeshObjs.Length - 1) {
			BIKEIndex = 0;
		}

		BIKEMeshObjs [BIKEIndex].SetActive (true);
		showBIKEINFO ();
	}

	/// <summary>
	/// Side buttons jump straight to indices 0 to 3, with no check against the BIKEMeshObjs length.
	/// </summary>
	public  void BtnControllerForSideBtn (string btnName)
	{
		switch (btnName) 
		{

		case "Btn1":
			
			Debug.Log ("First Btn");
			BIKEIndex = 0;
			showBIKEINFO ();
			break;

		case "Btn2":
			
			Debug.Log ("2nd Btn");
			BIKEIndex = 1;
			showBIKEINFO ();

			break;
		case "Btn3":
			
			Debug.Log ("3rd Btn");
			BIKEIndex =2;
			showBIKEINFO ();

			break;
		case "Btn4":
			
			Debug.Log ("4th Btn");
			BIKEIndex = 3;
			showBIKEINFO ();

			break;
		}
	}
	/// <summary>
	/// Wraps below zero to the last mesh, e.g. index 0 steps to 3 with four meshes.
	/// </summary>
	void showPreviousBIKE ()
	{
		BIKEIndex--;
		if (BIKEIndex < 0) {
			BIKEIndex = BIKEMeshObjs.Length - 1;
		}
		BIKEMeshObjs [BIKEIndex].SetActive (true);
		showBIKEINFO ();


	}


	/// <summary>
	/// Fills the labels and sets animation_name for the current index. Rider 0 always gets Play;
	/// riders 1 to 3 get Play or Buy from their purchase flag. Any other index changes nothing.
	/// </summary>
	void showBIKEINFO ()
	{
		switch (BIKEIndex) {
		case 0:
			animation_name="dog1";
			infoText.text = "Slow";
			headingText.text = "Rider 1";
			BIKEPriceDisplayText.text = "Price  :   Free ";
			playButton.SetActive (true);
			buyButton.SetActive (false);
			break;
		case 1:
			animation_name="dog2";
			infoText.text = "Moderate";
			headingText.text = "Rider 2";
			BIKEPriceDisplayText.text = "Price:1000$ ";
			if (PlayerPrefs.GetInt ("isBIKE" + BIKEIndex + "Purchased", 0) == 1) {
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case 2:
			animation_name="dog3";
			infoText.text = "Fast";
			headingText.text = "Rider 3";
			BIKEPriceDisplayText.text = "Price:3000$ ";
			if (PlayerPrefs.GetInt ("isBIKE" + BIKEIndex + "Purchased", 0) == 1) {
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		case 3:
			animation_name="dog4";
			infoText.text = "Faster";
			headingText.text = "Rider 4";
			BIKEPriceDisplayText.text = "Price:5000$ ";
			if (PlayerPrefs.GetInt ("isBIKE" + BIKEIndex + "Purchased", 0) == 1) {
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} else {
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
			break;
		}
	}


	/// <summary>
	/// Only checks that the player can afford the rider; no coins are deducted and no purchase flag
	/// is set here. The price is handed over through buyPopUP.BIKECost before the success popup
	/// opens. Example: 2500 coins at index 2 fails 2500 &gt;= 3000 and opens the failed popup.
	/// Index 0 matches no case.
	/// </summary>
	void purchaseBIKEs ()
	{
		switch (BIKEIndex) {
		case 1:

			
			if (PlayerPrefs.GetInt ("TotalCoins") >= 1000) {
				buyPopUP.BIKECost = 1000;
				buyPopUpSuccess.SetActive (true);
				dogSelection.SetActive (false);
			} else {
				buyPopUpFailed.SetActive (true);
				dogSelection.SetActive (false);
			}
			break;

		case 2:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 3000) {
				buyPopUP.BIKECost = 3000;
				buyPopUpSuccess.SetActive (true);
				dogSelection.SetActive (false);
			} else {
				buyPopUpFailed.SetActive (true);
				dogSelection.SetActive (false);
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 5000) {
				buyPopUP.BIKECost = 5000;
				buyPopUpSuccess.SetActive (true);
				dogSelection.SetActive (false);
			} else {
				buyPopUpFailed.SetActive (true);
				dogSelection.SetActive (false);
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("TotalCoins") >= 10000) {
				buyPopUP.BIKECost = 10000;
				buyPopUpSuccess.SetActive (true);
				dogSelection.SetActive (false);
			} else {
				buyPopUpFailed.SetActive (true);
				dogSelection.SetActive (false);
			}
			break;
		}
	}



}
