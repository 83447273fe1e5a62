using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// Runs the in-race screens: distance readout, pause, game over and mission complete panels, bonus
/// scores, and the panel buttons.
/// </summary>
public class GuiController : MonoBehaviour {
    GameObject Terrain1;
    GameObject Terrain2;
    public Slider modeSlider;
    public GameObject fad;

   // VarofGlobal

    public GameObject player;
    public GameObject destination;

    Vector3 playerPosVec;
    Vector3 endPosVec;
    Vector3 playerEndDist;
    float distance;

    int finalDist;


    // VarofGlobalEnd

    public Text distanceText;

    /// <summary>
    /// Other scripts such as CountDown share these flags. Start clears them because statics keep
    /// their values between races.
    /// </summary>
    public static bool pause = false;
    public static bool gameOver = false;
    public static bool missionComplete = false;

    public GameObject Tilt;
    public GameObject Swap;
    public GameObject loadingPanel;
    public GameObject ObjectivePanel; 
    public GameObject GamePlayPanel;
    public GameObject PausePanel;
    public GameObject GameOverPanel;
    public GameObject MissionCompletePanel;

    public string[] message;

    public Text missionBonusText;
    public Text timeBonusText;

    public Text gameOverTimeBonusText;
    public Text airTimeText;
    public Text gameOverAirTimeText;
    public Text totalScoreText;
    public Text gameOverReasonText;
    public static string strGameOverReason;
    bool isMissionCompleteAppear;
    public static bool isPauseOpen, isPauseClose;

    public AudioClip[] typingSound;

    public static bool gestureLeft = false;
    public static bool gestureRight = false;
    public static bool gestureUp = false;
    public GameObject[] GO_Gesture;

    public float letterPause = 0.2f;
    string currentWord = string.Empty;

    public Text totalCoins;

    public ControleForCycle controlScript;
    public GameObject controlPanel;

    public GameObject winNext, winMenu, winRestart, overMenu, overRestart;
    public static int missionNum, speedNum, airTimeNum, totalNum;
    public GameObject BikeCamera;
    public GameObject VR_Obj;


    CountDown cd;

    private void OnWinBrakes()
    {
        controlScript.OnMouseDownReduceSpeed();
    }

    public string gameId = "YOUR_UNITY_ADS_GAME_ID";
    void Start()
    {
        // The bonus totals are static, so they are zeroed before each race.
        missionNum = 0;
        speedNum = 0;
        airTimeNum = 0;
        totalNum = 0;
        Time.timeScale = 1;
        // A stored "tilt" of 0 means tilt steering with the slider at 1. A value of 1 means button
        // steering with the slider at 0. Update later keeps buttonControl in step with the slider.
        if (PlayerPrefs.GetInt("tilt") == 0)
        {
            buttonControl = false;
            modeSlider.value = 1;
           

        }
        else if (PlayerPrefs.GetInt("tilt") == 1)
        {
            buttonControl = true;
            modeSlider.value = 0;
        }

        gestureRight = false;
        gestureUp = false;

        strGameOverReason = "You must tap  'Quickly'  to win the Race !!!";

        // Keeps the stored level at no more than 16.
        if (PlayerPrefs.GetInt("SelectLevel") >= 16)
        {
            PlayerPrefs.SetInt("SelectLevel", 16);
        }
        PlayerPrefs.SetInt("SelectDog", PlayerSelection_Script.BIKEIndex);
        Time.timeScale = 1;


        pause = false;
        gameOver = false;
        missionComplete = false;
        isMissionCompleteAppear = false;
        PlayerPrefs.SetInt("missionComplete", 0);


        // The gesture hints appear only in the first three races. The count is saved, so restarts
        // also count. Checks start after 4 seconds and repeat every 0.01 seconds.
        if (PlayerPrefs.GetInt("gesture") < 3)
        {
            PlayerPrefs.SetInt("gesture", PlayerPrefs.GetInt("gesture") + 1);
            InvokeRepeating("GestureRecognation", 4, 0.01f);
            Invoke("startGesture", 8f);
        }

    }




    void Awake()
    {
        

    }
    void OnEnable()
    {
    }
    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        Debug.Log(MainMenu_Script.levelNumber);

    }
    void winButtons()
    {
        winMenu.SetActive(true);
        winNext.SetActive(true);
        winRestart.SetActive(true);


    }
    void overButtons()
    {
        overMenu.SetActive(true);
        overRestart.SetActive(true);

    }
    void startGesture()
    {
        gestureLeft = true;
    }
    void GestureRecognation()
    {
		 // Hints show only while the "title" preference is 1.
		 if(PlayerPrefs.GetInt("title") == 1)
     {
        if (gestureLeft == true)
        {
            GO_Gesture[0].SetActive(true);
            GO_Gesture[1].SetActive(false);
            GO_Gesture[2].SetActive(false);
        }
        if (gestureRight == true)
        {
            GO_Gesture[0].SetActive(false);
            GO_Gesture[1].SetActive(true);
            GO_Gesture[2].SetActive(false);
        }
        if (gestureUp == true)
        {
            GO_Gesture[0].SetActive(false);
            GO_Gesture[1].SetActive(false);
            GO_Gesture[2].SetActive(true);
            // DisableUp clears all three hints and gestureUp 5 seconds after the first check that
            // sees gestureUp; later checks leave that one call in place.
            if (!IsInvoking("DisableUp"))
            {
                Invoke("DisableUp", 5f);
            }
        }
     }
        
    }
    void DisableUp()
    {
        GO_Gesture[0].SetActive(false);
        GO_Gesture[1].SetActive(false);
        GO_Gesture[2].SetActive(false);
        gestureUp = false;
    }
    /// <summary>
    /// Called every frame from Update. Pause takes priority over game over, and game over takes
    /// priority over mission complete.
    /// </summary>
    private void GameManager()
    {
        if (pause)
        {
            PausePanel.SetActive(true);
        }
        else if (gameOver)
        {

            Time.timeScale = 1;
            PausePanel.SetActive(false);
            GamePlayPanel.SetActive(false);
            GameOverPanel.SetActive(true);
            // These run on every frame while gameOver holds. See speedBonusInv for how a repeated
            // call moves the figure.
            speedBonus();
            airTimeBonus();
            totalBonus();
            overButtons();
            OnWinBrakes();
            if (BikeCamera.activeSelf == true)
            {
                BikeCamera.SetActive(false);
            }
            if (VR_Obj.activeSelf != true)
            {
                VR_Obj.SetActive(true);
            }

        }
        else if (missionComplete)
        {
            gameOver = false;
            CheckHeight.HighJump = false;
            PausePanel.SetActive(false);
            GamePlayPanel.SetActive(false);
            controlPanel.SetActive(false);
            OnWinBrakes();
            // isMissionCompleteAppear makes the win dialog and the bonus calculation run once,
            // although this branch is reached every frame.
            if (isMissionCompleteAppear == false)
            {
                isMissionCompleteAppear = true;
                MissionCompleteDialogueAppear();
                missionBonus();
                speedBonus();
                airTimeBonus();
                totalBonus();
                winButtons();
            }
        }
    }
    void missionBonusInv()
    {
        // The first call raises missionNum to MissionComplete.missionCompleteBonus. Any later call
        // with missionNum already above that adds 3.
        if (missionNum <= MissionComplete.missionCompleteBonus)
        {
            missionNum = MissionComplete.missionCompleteBonus;
            Debug.Log("Mission com Bonus in GUI  C  " + missionNum);
        }
        else
        {
            missionNum = missionNum + 3;
        }

    }
    void speedBonusInv()
    {
        // The time bonus is three points per remaining second, truncated, so 12.7 seconds left
        // gives 38. If speedNum is already higher, it grows by 1 per call instead.
        if (speedNum <= (int)(CountDown.myTimeLeftcheck * 3))
        {
            speedNum = (int)(CountDown.myTimeLeftcheck * 3);
        }
        else
        {
            speedNum += 1;
        }
    }
    void airTimeBonusInv()
    {
    }
    void totalBonusInv()
    {
    }
    void missionBonus()
    {
        // The bonus rows are revealed by scaling them to 1. GameObject.Find only returns active
        // objects, so these must be active in the scene.
        GameObject.Find("lbl_missionBonus").transform.localScale = new Vector2(1, 1);
        GameObject.Find("missionBonus").transform.localScale = new Vector2(1, 1);
        missionBonusInv();

    }
    void speedBonus()
    {
        if (gameOver == true)
        {
            GameObject.Find("lbl_timeBonus").transform.localScale = new Vector2(1, 1);
            GameObject.Find("timeBonus").transform.localScale = new Vector2(1, 1);
        }
        else if (missionComplete == true)
        {
            GameObject.Find("lbl_timeBonus").transform.localScale = new Vector2(1, 1);
            GameObject.Find("timeBonus").transform.localScale = new Vector2(1, 1);
        }
        speedBonusInv();

    }
    void airTimeBonus()
    {
        if (gameOver == true)
        {
            GameObject.Find("lbl_airTime").transform.localScale = new Vector2(1, 1);
            GameObject.Find("airTime").transform.localScale = new Vector2(1, 1);
        }
        else if (missionComplete == true)
        {
            GameObject.Find("lbl_airTime").transform.localScale = new Vector2(1, 1);
            GameObject.Find("airTime").transform.localScale = new Vector2(1, 1);
        }

        airTimeBonusInv();
    }
    void totalBonus()
    {

        GameObject.Find("lbl_TotalScore").transform.localScale = new Vector2(1, 1);
        GameObject.Find("totalScore").transform.localScale = new Vector2(1, 1);
        if (!gameOver)
        {
            totalBonusInv();
        }
        else
        {
            // The game-over total is air time plus time bonus, with no mission bonus. The integers
            // add before the string joins, so 5 and 38 show "43".
            GameObject.Find("totalScore").GetComponent<Text>().text = airTimeNum + speedNum + "";
        }
       
    }

    void MissionCompleteDialogueAppear()
    {
        // Each tournament win moves the stored round up by one, until it reaches 5. Knockout_Cycle
        // reads this round to remove beaten rivals. Other round values are left as they are.
        if (LevelSelection_Script.modeSelection == "Tournament")
        {

            if (PlayerPrefs.GetInt("round") == 1)
            {
                PlayerPrefs.SetInt("round", 2);



            }
            else if (PlayerPrefs.GetInt("round") == 2)
            {
                PlayerPrefs.SetInt("round", 3);


            }
            else if (PlayerPrefs.GetInt("round") == 3)
            {
                PlayerPrefs.SetInt("round", 4);


            }
            else if (PlayerPrefs.GetInt("round") == 4)
            {
                PlayerPrefs.SetInt("round", 5);


            }
        }
        MissionCompletePanel.SetActive(true);
    }

    IEnumerator TypeText()
    {
        // Indexes message by the stored SelectLevel, so the array needs an entry for every level
        // that can be stored.
        foreach (char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray())
        {

            currentWord = currentWord + letter;
            if (!ActiveObjects.activewait)
            {
                if (currentWord.Length != message[PlayerPrefs.GetInt("SelectLevel")].Length)
                {
                    Time.timeScale = 1;
                }
            }
            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }



   

    // Update is called once per frame
    void Update()
    {



#if UNITY_EDITOR
        // In the editor, holding D wipes every saved preference, including coins and unlocks.
        if (Input.GetKey(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();

        }
#endif

        missionBonusText.text = missionNum + "";
        timeBonusText.text = speedNum + "";
        airTimeText.text = airTimeNum + "";
        totalScoreText.text = totalNum + "";
        if (gameOver == true)
        {
            Time.timeScale = 1;
        }
        totalCoins.text = PlayerPrefs.GetInt("TotalCoins") + "";

        if (modeSlider.value == 0)
        {
            buttonControl = true;

        }
        if (modeSlider.value == 1)
        {
            buttonControl = false;

        }

        // Shows only one end panel at a time.
        if (MissionCompletePanel.activeSelf || missionComplete == true)
        {
            GameOverPanel.SetActive(false);
        }
        if (GameOverPanel.activeSelf || gameOver == true)
        {
            MissionCompletePanel.SetActive(false);
        }
        playerPosVec = player.transform.position;
        endPosVec = destination.transform.position;

        // Only the x offset counts toward the distance.
        playerEndDist.x = playerPosVec.x - endPosVec.x;

        // 2474 scene units display as 1000. For example, an x gap of 1237 shows 500.
        // Convert.ToInt32 then rounds to the nearest integer, with halves going to the even
        // number.
        distance = (playerEndDist.x / 2474) * 1000;
        

        //Converting float to int for removing Decimals

        finalDist = Convert.ToInt32(distance);
        distanceText.text = finalDist.ToString();

        gameOverReasonText.text = strGameOverReason;
       
        GameManager();
    }
    public static bool buttonControl = false;




    /// <summary>
    /// Each block runs only while its panel is active and findable by name. The same button name,
    /// such as "Restart" or "Menu", therefore acts according to the open panel.
    /// </summary>
    public void BtnController(string btnName)
    {

        if (GameObject.Find("GamePlayPanel"))
        {
            if (btnName == "Pause")
            {
                isPauseOpen = true;
                GamePlayPanel.SetActive(false);
                PausePanel.SetActive(true);
                pause = true;
                speedBonus();
                // A timeScale of 0 stops physics and the deltaTime-based countdown until Resume
                // sets it back to 1.
                Time.timeScale = 0;



            }
        }

        if (GameObject.Find("GameOverPanel"))
        {
            if (btnName == "Restart")
            {
              
                // Levels up to 8 reload "_Mountain Game 1" through the loading panel. Levels 9 to
                // 16 load "_Mountain Game" directly.
                if (MainMenu_Script.levelNumber <= 8)
                {
                    Time.timeScale = 1;
                    LevelSelection_Script.loadedLevelName = "_Mountain Game 1";
                    loadingPanel.SetActive(true);
                }
                if (MainMenu_Script.levelNumber > 8 && MainMenu_Script.levelNumber <= 16)
                {
                    Debug.Log("Log OF the TERRAIN");
                    SceneManager.LoadScene("_Mountain Game");

                }


            }
            else if (btnName == "Menu")
            {
                LevelSelection_Script.loadedLevelName = "Menu";
                loadingPanel.SetActive(true);


            }
        }

        if (GameObject.Find("PausePanel"))
        {

            isPauseOpen = true;
            if (btnName == "Resume")
            {
                fad.SetActive(false);
                pause = false;
                // Pause worked out the time bonus; it is worked out again when the race ends.
                speedNum = 0;
                GamePlayPanel.SetActive(true);

                PausePanel.SetActive(false);

                Time.timeScale = 1;
            }
            else if (btnName == "Restart")
            {
                if (MainMenu_Script.levelNumber <= 8)
                {
                    Time.timeScale = 1;
                    LevelSelection_Script.loadedLevelName = "_Mountain Game 1";
                    loadingPanel.SetActive(true);
                }
                if (MainMenu_Script.levelNumber > 8 && MainMenu_Script.levelNumber <= 16)
                {
                    Debug.Log("Log OF the TERRAIN");
                    SceneManager.LoadScene("_Mountain Game");

                }
            }
            else if (btnName == "Menu")
            {
                Time.timeScale = 1;
                LevelSelection_Script.loadedLevelName = "Menu";
                loadingPanel.SetActive(true);


            }
        }

        if (GameObject.Find("MissionCompletePanel"))
        {
            if (btnName == "Next")
            {
                Debug.Log(PlayerPrefs.GetInt("UnLockForGame"));
                // After level 16, the level number wraps back to 1.
                if (MainMenu_Script.levelNumber >= 16)
                {
                   
                    MainMenu_Script.levelNumber = 1;
                }
                else
                {
                    Debug.Log("Level number incremnt");
                    MainMenu_Script.levelNumber++;
                    
                }

                // With fewer than 8 unlocked, or more than 8 and a level up to 8, play continues in
                // "_Mountain Game 1". At exactly 8 it returns to the menu. Otherwise levels 9 to 16
                // load "_Mountain Game".
                if (PlayerPrefs.GetInt("UnLockForGame") < 8 || (PlayerPrefs.GetInt("UnLockForGame") > 8 && MainMenu_Script.levelNumber <= 8))
                {
                    Time.timeScale = 1;
                    LevelSelection_Script.loadedLevelName = "_Mountain Game 1";
                    loadingPanel.SetActive(true);

                }
                else if (PlayerPrefs.GetInt("UnLockForGame") == 8)
                {
                    Time.timeScale = 1;
                    LevelSelection_Script.loadedLevelName = "Menu";
                    loadingPanel.SetActive(true);

                }
                else if (MainMenu_Script.levelNumber > 8 && MainMenu_Script.levelNumber <= 16)
                {
                    SceneManager.LoadScene("_Mountain Game");
                    loadingPanel.SetActive(true);

                }
            }
           
            else if (btnName == "Menu")
            {
                LevelSelection_Script.loadedLevelName = "Menu";
                loadingPanel.SetActive(true);
               


            }
            else if (btnName == "Restart")
            {
                if (PlayerPrefs.GetInt("UnLockForGame") <= 8)
                {
                    Time.timeScale = 1;
                    LevelSelection_Script.loadedLevelName = "_Mountain Game 1";
                    loadingPanel.SetActive(true);

                }
                else if (PlayerPrefs.GetInt("UnLockForGame") > 8 && MainMenu_Script.levelNumber <= 16)
                {
                    Time.timeScale = 1;
                    LevelSelection_Script.loadedLevelName = "_Mountain Game";
                    loadingPanel.SetActive(true);

                }

            }
        }

        
    }
}
