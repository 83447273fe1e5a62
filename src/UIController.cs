/*
 * Runs the in-level UI: it listens on GameEvents and shows the game-over, level-complete or
 * game-complete screens, using separate VR objects in VR mode, and handles the pause, retry, home
 * and next-level buttons. Progress goes through GameStateManager, and MainMenu_Script.levelNumber
 * is kept in step for display. Pause and level complete set Time.timeScale to 0, while Start,
 * retry and home set it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Advertisements;

public class UIController : MonoBehaviour {
    public GameObject[] VR_OBJ,forHide;
    public Camera[] Cameras;
    public Image fadingImg,timeUp;
    public static bool isLevelComplete;
    public Timmer time;
    public Text Reward, pnlReward,pnlTime,pnlLevel,levelNumber_pause,time_pause;
    public AdsManager ad;
    public GameObject Loading;
    AudioSource _AS;
    public Image[] _LevelUp;
    public Text levelNumber;
    public ScreenCapture _ScreenCapture;
    public GameObject pausePnl,GameOverPnl,LevelCompetePnl,GameCompete;
    public GameObject[] hideForVr;
    bool isVR;
    public GameObject vrLvlComplete,vrGameOver,vrCam,vrBikeCam;
    public LevelStarter ls;
	// Use this for initialization
	void Start () {
         // timeScale survives scene loads and LevelComplete leaves it at 0, so a reloaded level is
         // unfrozen here.
         Time.timeScale = 1;
        isVR = PlayerData.Instance.getProperty(PlayerEnum.Mode) == 1;
        if (isVR)
        {
            // In VR the countdown object is switched on and the hideForVr objects are hidden.
            ls.gameObject.SetActive(true);
            foreach (GameObject go in hideForVr)
                go.SetActive(false);
        }
            // The event is static and outlives this scene, which is why OnDestroy removes this
            // handler again.
            GameEvents.NotificationHandler += NotificationHandler;
        // isLevelComplete is static, so it is cleared for each fresh scene.
        isLevelComplete = false;
        _AS = GetComponent<AudioSource>();
         levelNumber.text = MainMenu_Script.levelNumber.ToString();


    }

    int RewardCalculation()
    {
        float totalTime = time.timeInSec[MainMenu_Script.levelNumber];
        totalTime -= 2;


        float remainingTime = time.getRemainingSec();
        float percentage = (remainingTime / totalTime) * 100;
        percentage *= 10;
        return (int)percentage;
    }
    void NotificationHandler(GameState gameState, MonoBehaviour monoBehaviour)
    {



        switch (gameState)
        {
            case GameState.GameOver:
                // Once the level is complete, a later crash or time-out is ignored.
                if (isLevelComplete)
                    return;
                GameOver();

                break;
            case GameState.LevelComplete:
                isLevelComplete = true;
                LevelComplete();
                break;
            case GameState.GameOverWithTime:
                if (isLevelComplete)
                    return;
                timeUp.enabled = true;
                GameOver();


                break;
            default:
           
                break;
        }
    }



    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)&&isVR)
        {
            pauseBtn();
        }
    }
  

    public void pauseBtn()
    {
        pausePnl.SetActive(true);
        SoundManager._instent.playBtnSound();
        levelNumber_pause.text = MainMenu_Script.levelNumber.ToString();
        // The pause panel copies the timer's current text rather than recomputing it.
        time_pause.text = time.txtTime.text;
        foreach(GameObject go in forHide)
        {
            go.SetActive(false);
        }
        // Muting and timeScale 0 freeze the level; resumeBtn restores volume 1 and timeScale 1.
        AudioListener.volume = 0;
        Time.timeScale = 0;
    }

    public void resumeBtn()
    {
        pausePnl.SetActive(false);
        AudioListener.volume = 1;
        SoundManager._instent.playBtnSound();
        Time.timeScale = 1;
        foreach (GameObject go in forHide)
        {
            go.SetActive(true);
        }
    }

    public void btnRetry()
    {
        // timeScale is reset before the reload, since it would otherwise carry into the reloaded
        // scene.
        Time.timeScale = 1;
        SoundManager._instent.playBtnSound();
        pausePnl.SetActive(false);

        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }

    public void btnHome()
    {
        foreach (GameObject go in forHide)
        {
            go.SetActive(false);
        }
        pausePnl.SetActive(false);
        GameOverPnl.SetActive(false);
        LevelCompetePnl.SetActive(false);
        Loading.SetActive(true);
        SoundManager._instent.playBtnSound();
        // LoadScene completes at the end of the frame, so the lines after it still run in this
        // scene.
        SceneManager.LoadScene("Menu");
        Time.timeScale = 1;
        // An exception from the ad call is only logged, so it cannot stop the return to the menu.
        try
        {
            ad.ShowAds();
        }
        catch(System.Exception ex)
        {
            Debug.Log(ex.Message);
        }

    }


    public void nextLevel()
    {
        SoundManager._instent.playBtnSound();
        // Level 3 becomes 4 in PlayerPrefs, and MainMenu_Script.levelNumber follows it before the
        // scene reloads.
        GameStateManager._instance().currentLevel(GameStateManager._instance().getCurrentLevel() + 1);
        MainMenu_Script.levelNumber = GameStateManager._instance().getCurrentLevel();
        btnRetry();
    }

    IEnumerator waitForCameraFade()
    {
        fadingImg.DOFade(1, 0.5f);
        yield return new WaitForSeconds(1);
        foreach (Image _level in _LevelUp)
        {
            _level.transform.DOMoveX(600, 1).SetEase(Ease.OutBack);
        }

        yield return new WaitForSeconds(2);
        btnRetry();

    }

    void LevelComplete()
    {
        foreach (GameObject go in forHide)
        {
            go.SetActive(false);
        }
        // Levels 1 to 7 record progress and offer a next level; level 8 or higher shows the
        // game-complete screen without saving.
        if (GameStateManager._instance().getCurrentLevel() < 8)
        {
            GameStateManager._instance().LevelCompleted(GameStateManager._instance().getCurrentLevel());
            if (isVR)
            {
                vrLvlComplete.SetActive(true);
                vrBikeCam.SetActive(false);
                vrCam.SetActive(true);
                // In VR the next level starts immediately through nextLevel, without waiting for
                // input.
                nextLevel();
            }
            else
            {
            LevelCompetePnl.SetActive(true);
            }

        }
        else
        {
            if (isVR)
            {
                vrLvlComplete.SetActive(true);
                vrBikeCam.SetActive(false);
                vrCam.SetActive(true);
            }
            else
            {
             GameCompete.SetActive(true);
            }
        }
        SoundManager._instent.stopAllSound();

        // Level-complete screens freeze play; GameOver does not change timeScale.
        Time.timeScale = 0;
    }

    void GameOver()
    {
        foreach (GameObject go in forHide)
        {
            go.SetActive(false);
        }
        if (isVR)
        {
            vrGameOver.SetActive(true);
            vrCam.SetActive(true);
            vrBikeCam.SetActive(false);
        }
        else
        {
        GameOverPnl.SetActive(true);
        }
        SoundManager._instent.stopAllSound();
    }

    void OnDestroy()
    {
        GameEvents.NotificationHandler -= NotificationHandler;

    }
}
