/*
 * Runs the main menu. Play opens level selection and hides one lock per completed level. Choosing
 * a level records it in GameStateManager and in a static that race scripts read, then shows the
 * mode panel. Escape or quit opens the exit dialog, and its answer either quits or closes it. In
 * test mode, Awake wipes preferences and Start then marks levelComplete levels as done.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu_Script : MonoBehaviour
{
  
    public GameObject loading;
    /// <summary>
    /// GuiController's Next button raises this by one and wraps it back to 1 after 16.
    /// </summary>
    static public int levelNumber = 1;
    static public int SelectedScene;
    public GameObject Bi_CycleSelection;
    public GameObject OthergameObject;
    public GameObject Menu;
    public GameObject selectionbikes;
    public GameObject player;
    public Text CoinsText;
    public GameObject backGroundPlane;
    public GameObject pop1;
    public GameObject pop2;
    public GameObject title;
    public GameObject LevelSelectionPnl;
    public bool isTestMode;
    public int levelComplete;

    public GameObject ExitDailogBox;

    public GameObject ModeSelection;

    void Awake()
    {
        if (isTestMode)
        {
            // Awake runs before any Start in the scene, so the wipe happens before Start reads
            // preferences.
            PlayerPrefs.DeleteAll();
        }
    }

    // Use this for initialization
    void Start()
    {
        if (isTestMode)
        {
            // This runs after Awake's wipe, so test progress is stored on top of cleared
            // preferences.
            GameStateManager._instance().LevelCompleted(levelComplete);
        }

        AudioListener.volume = 1;
        Time.timeScale = 1;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitDailogBox.SetActive(true);
        }
    }
    public void HidePop1()
    {

        pop1.SetActive(false);
        PlayerPrefs.SetInt("FirstTime", 1);
        // This sets the balance to exactly 1000, replacing any stored total.
        PlayerPrefs.SetInt("TotalCoins", 1000);
        CoinsText.text = PlayerPrefs.GetInt("TotalCoins") + "";
        pop2.SetActive(true);


    }
    public void BtnController(string btnName)
    {
        SoundManager._instent.playBtnSound();

        switch (btnName)
        {

            case "Play":

                LevelSelectionPnl.SetActive(true);
                // Only child 0 of the panel gets locks removed.
                unlockLevel(LevelSelectionPnl.transform.GetChild(0).gameObject);
                break;

            case "Rate":

                string url = "https://play.google.com/store/apps/details?id=YOUR_PACKAGE_NAME";
                Application.OpenURL(url);
                break;

            case "More":
                string url1 = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";
                Application.OpenURL(url1);
                break;
            case "quit":
                ExitDailogBox.SetActive(true);
                break;
            case "back":
                LevelSelectionPnl.SetActive(false);
                break;

        }

    }
    
    public void LevelSelection(int index) {
        // Race scripts use levelNumber to choose the scene. For example, 9 to 16 load "_Mountain
        // Game".
        GameStateManager._instance().currentLevel(index);
        levelNumber = index;
        SoundManager._instent.playBtnSound();
        ModeSelection.SetActive(true);
        LevelSelectionPnl.SetActive(false);
    }

    void PlayButton()
    {

        if (title)
        {
            title.SetActive(false);
        }
        LevelSelection_Script.loadedLevelName = "_Mountain Game 1";
        loading.SetActive(true);
        Menu.SetActive(false);
        LevelSelectionPnl.SetActive(false);

    }
    void unlockLevel(GameObject LevelPnl)
    {
        int completedLevels = GameStateManager._instance().getCompleteLevel();
        for (int i = 0; i < completedLevels; i++)
        {
            // Hides one child per completed level, starting at child 8. With 3 completed, children
            // 8, 9 and 10 are hidden. The panel needs at least 8 plus that many children, or
            // GetChild throws.
            LevelPnl.transform.GetChild(8 + i).gameObject.SetActive(false);
        }
    }
    #region exitDailogue
    public void isExit(string arg)
    {
        switch (arg)
        {
            case "yes":
                Application.Quit();
                SoundManager._instent.playBtnSound();
                break;
            case "no":

                ExitDailogBox.SetActive(false);
                SoundManager._instent.playBtnSound();
                break;
            default:
                break;
        }
    }
    #endregion
}
