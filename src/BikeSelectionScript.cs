/*
 * Runs a bicycle shop panel around the static BycycleIndex: next, previous and side buttons change
 * it, show the matching model, and refresh heading, price, animation_name and three stat sliders.
 * Ownership comes from PlayerPrefs keys isCycle{index}Purchased, read when the selection changes
 * and again every frame in Update, which also shows the TotalCoins count and the watchVideo
 * button. Buying only compares TotalCoins with a fixed price, stores that price in
 * buyPopUP.BIKECost and opens a success or failure popup. UI buttons reach most actions through
 * BtnController by string name.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeSelectionScript : MonoBehaviour
{
    public GameObject[] LockForBikeSlection;
    public GameObject buyButton;
    public GameObject watchVideo;
    public GameObject playButton;
    public GameObject dogSelection;
    public GameObject buyPopUpSuccess;
    public GameObject buyPopUpFailed;
    public GameObject levelSelection;
    public GameObject myLevelSelect;
    public GameObject MyCamera;
    public string animation_name;
    public GameObject[] BIKEMeshObjs;
    public GameObject selectionbikes;
    /// <summary>
    /// Static, so the choice is shared by every instance and kept while this panel is disabled and
    /// re-enabled; indices 0..3 have info entries and 0..4 have prices.
    /// </summary>
    public static int BycycleIndex = 0;
    public GameObject Menu;
    public Text BIKEPriceDisplayText, headingText, totalScore;
    public Text infoText;

    public GameObject PlayerSelection;
    public GameObject BikeSelection;
    public GameObject sceneSelection;
    public GameObject[] cycleButtonLocked;
    public GameObject[] cycleButtonUnlocked;

    public Sprite[] cycleSelected;
    public Sprite[] cycleSpriteLockedNormal;
    public Sprite[] cycleSpriteUnlockedNormal;

    public GameObject MainMenuBike;

    public Slider slider1, slider2, slider3;

    public GameObject[] bicyclesArray;
    public GameObject btnNext, btnPrev;

    public GameObject backGroundPlane;

    private int BikeNum = 0;

    void Awake()
    {
        // Sets the global time scale back to 1 on load; the Play button's Invoke counts scaled
        // time, so at scale 0 its delayed call would never run.
        Time.timeScale = 1;
    }
    void OnEnable()
    {
        // Zeroes keys GO1 to GO5 on every enable, not only on first load.
        PlayerPrefs.SetInt("GO1", 0);
        PlayerPrefs.SetInt("GO2", 0);
        PlayerPrefs.SetInt("GO3", 0);
        PlayerPrefs.SetInt("GO4", 0);
        PlayerPrefs.SetInt("GO5", 0);
        // Overwrites any Inspector value with this panel's own object, so the buy and buyBack
        // handlers hide and reshow this panel itself around the popups.
        dogSelection = this.gameObject;
    }
    void Update()
    {
        // Prev is hidden only at index 0; an index at or past the array length matches neither
        // branch and leaves the button as it was.
        if (BycycleIndex == 0)
        {
            btnPrev.SetActive(false);
        }

        else if (BycycleIndex > 0 && BycycleIndex < bicyclesArray.Length)
        {
            btnPrev.SetActive(true);
        }

        // The coin total is redrawn every frame; a missing key shows as 0.
        totalScore.text = PlayerPrefs.GetInt("TotalCoins") + "";
        if (BycycleIndex >= 0)
        {
            // Example: index 2 reads key isCycle2Purchased, and only the value 1 counts as owned;
            // this repeats the buy/play choice showBIKEINFO makes and adds price text and
            // watchVideo visibility.
            if (PlayerPrefs.GetInt("isCycle" + BycycleIndex + "Purchased") == 1)
            {
                playButton.SetActive(true);
                buyButton.SetActive(false);
                watchVideo.SetActive(false);
                BIKEPriceDisplayText.enabled = false;
            }
            else
            {
                buyButton.SetActive(true);
                playButton.SetActive(false);
                watchVideo.SetActive(false);
                BIKEPriceDisplayText.enabled = true;
                // watchVideo is offered for every unowned bicycle except index 0.
                if (BycycleIndex == 0)
                {
                    watchVideo.SetActive(false);
                }
                else
                {
                    watchVideo.SetActive(true);
                }
            }
        }

    }
    /// <summary>
    /// String dispatch for UI buttons; an unknown name does nothing, and ChangeBikePre and Previous
    /// both run the same step back.
    /// </summary>
    public void BtnController(string btnName)
    {
        switch (btnName)
        {
            case "ChangeBike":
                ChangeShirtFun();
                break;
            case "ChangeBikePre":
                showPreviousBIKE();
                break;
            case "BackBike":
                selectionbikes.SetActive(false);
                BikeSelection.SetActive(false);
                break;

            case "Next":
                showNextBIKE();
                break;
            case "Previous":
                showPreviousBIKE();
                break;
            case "PlayToBike":
                BikeSelection.SetActive(true);
                break;
            case "Play":

                // Runs PlayButton after one second of scaled time, so it needs timeScale above 0.
                Invoke("PlayButton", 1);
                break;
            case "Buy":

                purchaseBIKEs();
                // The model holder is hidden whichever popup opens; buyBack shows it again along
                // with this panel.
                selectionbikes.SetActive(false);

                break;
            case "buyBack":

                buyPopUpFailed.SetActive(false);
                dogSelection.SetActive(true);
                selectionbikes.SetActive(true);
                break;


            case "Back":
                this.gameObject.SetActive(false);
                Menu.SetActive(true);
                MainMenuBike.SetActive(true);
                backGroundPlane.SetActive(true);
                // Needs an active object tagged Player with an Animator; otherwise this line
                // throws.
                GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>().SetBool("Acrobat_02", true);
                break;
        }
    }
    void PlayButton()
    {
        sceneSelection.SetActive(true);
        selectionbikes.SetActive(false);
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Increments, then sets Next and Prev from the new index before wrapping. With 4 bicycles,
    /// going from 2 to 3 hides Next because 3 is the last index; only an index above the last wraps
    /// to 0.
    /// </summary>
    void showNextBIKE()
    {
        BycycleIndex++;
        if (BycycleIndex == bicyclesArray.Length - 1)
        {
            btnNext.SetActive(false);
        }
        else
        {
            btnNext.SetActive(true);
        }
        if (BycycleIndex == 0)
        {
            btnPrev.SetActive(false);
        }
        else
        {
            btnPrev.SetActive(true);
        }
        if (BycycleIndex > bicyclesArray.Length - 1)
        {
            BycycleIndex = 0;
        }
        // Hides every model, then shows the selected one, so only it remains active.
        for (int i = 0; i <= bicyclesArray.Length - 1; i++)
        {
            bicyclesArray[i].SetActive(false);
        }
        bicyclesArray[BycycleIndex].SetActive(true);
        showBIKEINFO();
    }

    /// <summary>
    /// Steps through BIKEMeshObjs with wrap to 0 and activates the new mesh; unlike showNextBIKE it
    /// neither hides other meshes nor touches bicyclesArray or the Next/Prev buttons.
    /// </summary>
    void ChangeShirtFun()
    {

        BycycleIndex++;

        if (BycycleIndex > BIKEMeshObjs.Length - 1)
        {
            BycycleIndex = 0;
        }
        BIKEMeshObjs[BycycleIndex].SetActive(true);
        showBIKEINFO();
    }
    /// <summary>
    /// Side buttons jump straight to index 0..3 and refresh text, sliders and buy/play state, but
    /// leave the active model in bicyclesArray and the Next/Prev buttons unchanged.
    /// </summary>
    public void BtnControllerForSideBtn(string btnName)
    {
        switch (btnName)
        {

            case "Btn1":
                print("First Btn");
                BycycleIndex = 0;

                showBIKEINFO();
                break;
            case "Btn2":
                print("2nd Btn For Bike");
                BycycleIndex = 1;

                showBIKEINFO();
                break;
            case "Btn3":
                print("3rd Btn For Bike");
                BycycleIndex = 2;

                showBIKEINFO();
                break;
            case "Btn4":
                print("4th Btn ");
                BycycleIndex = 3;

                showBIKEINFO();
                break;

        }
    }
    /// <summary>
    /// Decrements, then wraps below 0 to the last index, e.g. 0 to 3 with 4 bicycles. Next is shown
    /// whenever the decremented index is below the last, a test made before the wrap, so from 0 it
    /// is shown as well.
    /// </summary>
    void showPreviousBIKE()
    {
        BycycleIndex--;

        if (BycycleIndex < bicyclesArray.Length - 1)
        {

            btnNext.SetActive(true);
        }
        if (BycycleIndex < 0)
        {
            BycycleIndex = bicyclesArray.Length - 1;
        }
        if (BycycleIndex == 0)
        {
            btnPrev.SetActive(false);
        }
        else
        {
            btnPrev.SetActive(true);
        }
        for (int i = 0; i <= bicyclesArray.Length - 1; i++)
        {
            bicyclesArray[i].SetActive(false);
        }
        bicyclesArray[BycycleIndex].SetActive(true);
        showBIKEINFO();
    }


    /// <summary>
    /// Writes heading, price label, animation_name and sliders for indices 0..3; any other index
    /// leaves them untouched. Each case also picks buy or play from that index's purchased key,
    /// which Update then repeats every frame.
    /// </summary>
    void showBIKEINFO()
    {
        switch (BycycleIndex)
        {
            case 0:

                animation_name = "dog1";
                headingText.text = "Sonic 100";
                BIKEPriceDisplayText.text = "Price  :   1000$ ";
                // All three sliders share one value per bicycle, dropping from 0.744 at index 0 to
                // 0 at index 3.
                slider1.value = 0.744f;
                slider2.value = 0.744f;
                slider3.value = 0.744f;
                if (PlayerPrefs.GetInt("isCycle"+ BycycleIndex +"Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }

                break;
            case 1:
                animation_name = "dog2";
                headingText.text = "Air Wave 900";
                BIKEPriceDisplayText.text = "Price:2000$ ";
                slider1.value = 0.488f;
                slider2.value = 0.488f;
                slider3.value = 0.488f;
                if (PlayerPrefs.GetInt("isCycle" + BycycleIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }
                break;
            case 2:
                animation_name = "dog3";
                headingText.text = "Air Bike 200";
                slider1.value = 0.206f;
                slider2.value = 0.206f;
                slider3.value = 0.206f;
                BIKEPriceDisplayText.text = "Price:3000$ ";
                if (PlayerPrefs.GetInt("isCycle" + BycycleIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }
                break;
            case 3:
                animation_name = "dog4";
                headingText.text = "BMX Super 3000";
                BIKEPriceDisplayText.text = "Price:5000$ ";
                slider1.value = 0;
                slider2.value = 0;
                slider3.value = 0;
                if (PlayerPrefs.GetInt("isCycle" + BycycleIndex + "Purchased", 0) == 1)
                {
                    playButton.SetActive(true);
                    buyButton.SetActive(false);
                }
                else
                {
                    buyButton.SetActive(true);
                    playButton.SetActive(false);
                }
                break;


        }
    }
    /// <summary>
    /// Only checks affordability, with prices 1000, 2000, 3000, 5000 and 10000 for indices 0..4; no
    /// coins are subtracted and no purchased key is written here. Example: 2500 coins on index 1
    /// passes 2500 &gt;= 2000, sets BIKECost to 2000 and opens the success popup; the same coins on
    /// index 2 open the failure popup.
    /// </summary>
    void purchaseBIKEs()
    {
        switch (BycycleIndex)
        {
            case 0:
                if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
                {
                    // The static buyPopUP.BIKECost is set before the success popup is activated.
                    buyPopUP.BIKECost = 1000;
                    buyPopUpSuccess.SetActive(true);
                    // dogSelection is this panel after OnEnable, so the panel hides while the
                    // popup shows.
                    dogSelection.SetActive(false);
                }
                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("TotalCoins") >= 2000)
                {
                    buyPopUP.BIKECost = 2000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);
                }
                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("TotalCoins") >= 3000)
                {
                    buyPopUP.BIKECost = 3000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);
                }
                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("TotalCoins") >= 5000)
                {
                    buyPopUP.BIKECost = 5000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);
                }
                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("TotalCoins") >= 10000)
                {
                    buyPopUP.BIKECost = 10000;
                    buyPopUpSuccess.SetActive(true);
                    dogSelection.SetActive(false);
                }
                else
                {
                    buyPopUpFailed.SetActive(true);
                    dogSelection.SetActive(false);
                }
                break;

        }
    }
}
