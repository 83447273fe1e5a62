/*
 * Runs the mode-select menu. Each mode button stores a mode name and a target scene in statics
 * that race scripts read, then opens the loading panel, level select or the tournament panel. Back
 * and TourniBack return to earlier panels. Update saves a flag for the selected bike every frame.
 */
using UnityEngine;

public class LevelSelection_Script : MonoBehaviour {
    
    public GameObject loading;
    public GameObject levelSelect;
    
    
    public GameObject menuObj;
    public GameObject Tourni;
    public GameObject DogSelection;
    public GameObject SelectMode;
    /// <summary>
    /// Loading passes this scene name to the async loader, and GuiController overwrites it for
    /// restarts and menu returns.
    /// </summary>
    public static string loadedLevelName;
    /// <summary>
    /// GuiController and Knockout_Cycle compare this against exact strings such as "Tournament" and
    /// "HurdleMode".
    /// </summary>
    public static string modeSelection;
    public GameObject selectionbikes;
    // Use this for initialization
    void Start () {
	
	}
    public void Back()
    {
        DogSelection.SetActive(true);
        gameObject.SetActive(false);
        selectionbikes.SetActive(true);
    }
    public void TourniBack()
    {
        Tourni.SetActive(false);
        SelectMode.SetActive(true);

    }
    public void QuickRace()
    {
        modeSelection = "QuickRace";
        loadedLevelName = "_Mountain Game 1";
        loading.SetActive(true);
        SelectMode.SetActive(false);


    }
    public void HurdleMode()
    {
        modeSelection = "HurdleMode";
        loadedLevelName = "_Mountain Game 1";
        loading.SetActive(true);
        SelectMode.SetActive(false);
    }
    /// <summary>
    /// Unlike the other modes, this opens level selection rather than the loading panel.
    /// </summary>
    public void LevelMode()
    {
        modeSelection = "Level";
        loadedLevelName = "_Mountain Game 1";
        levelSelect.SetActive(true);
        SelectMode.SetActive(false);
    }
    public void Tournament()
    {
        modeSelection = "Tournament";
        loadedLevelName = "_Mountain Game 1";
        Tourni.SetActive(true);
        SelectMode.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
        // Bike index N sets key GO(N+1) to 1, so index 2 sets "GO3". Indexes outside 0 to 4 set
        // nothing.
        if (PlayerSelection_Script.BIKEIndex == 0) {
            PlayerPrefs.SetInt ("GO1", 1);
        } else if (PlayerSelection_Script.BIKEIndex == 1) {
            PlayerPrefs.SetInt ("GO2", 1);
        } else if (PlayerSelection_Script.BIKEIndex == 2) {
            PlayerPrefs.SetInt ("GO3", 1);
        } else if (PlayerSelection_Script.BIKEIndex == 3) {
            PlayerPrefs.SetInt ("GO4", 1);
        } else if (PlayerSelection_Script.BIKEIndex == 4) {
            PlayerPrefs.SetInt ("GO5", 1);
        }
    }
}
