using UnityEngine;

/// <summary>
/// Removes rivals beaten in tournament mode and every rival in hurdle mode. Also shows a boost
/// prompt when a pickup is touched.
/// </summary>
public class Knockout_Cycle : MonoBehaviour {

    public static int Counter;
    public bool Knockout;
    
    public GameObject Dalmatian;
    public GameObject dog1;
    public GameObject Chart;
    public GameObject Dobermann;
    public GameObject Dobermann1;
    
    GameObject Dogplayer;
    public GameObject P_One;
    public GameObject P_two;
    public GameObject P_three;
    // Use this for initialization
    void Start () {
        Knockout = false;
        Counter = 0;
        Dogplayer = GameObject.FindGameObjectWithTag("Player");
    }
    void OnTriggerEnter(Collider col)
    {
        // Pickups are matched by object name. Each one shows its prompt, and off() hides all three
        // prompts 2 seconds later.
        if (col.transform.name == "Boost")
        {
            Invoke("off", 2f);
            P_One.SetActive(true);
        }
        else if (col.transform.name == "Boosttwo")
        {
            Invoke("off", 2f);
            P_two.SetActive(true);
        }
        else if (col.transform.name == "Boostthree")
        {
            Invoke("off", 2f);
            P_three.SetActive(true);
        }
    }
    void off() {
      P_One.SetActive(false);
      P_two.SetActive(false);
      P_three.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
#endif
        if (LevelSelection_Script.modeSelection == "Tournament")
        {

            // Winning a round marks one rival as knocked out. Round 2 marks "Cycle 2", round 3
            // "Cycle 4", round 4 "Cycle 3" and round 5 "Cycle 5". The marks are saved, so they
            // last between races until preferences are deleted.
            if (PlayerPrefs.GetInt("round") == 2 && GuiController.missionComplete == true)
            {
                PlayerPrefs.SetInt("Cycle 2", 1);
            }
            if (PlayerPrefs.GetInt("round") == 3 && GuiController.missionComplete == true)
            {
                PlayerPrefs.SetInt("Cycle 4", 1);
            }
            if (PlayerPrefs.GetInt("round") == 4 && GuiController.missionComplete == true)
            {
                PlayerPrefs.SetInt("Cycle 3", 1);
            }
            if (PlayerPrefs.GetInt("round") == 5 && GuiController.missionComplete == true)
            {
                PlayerPrefs.SetInt("Cycle 5", 1);
            }



            if (PlayerPrefs.GetInt("Cycle 2") == 1)
            {
                Dalmatian.SetActive(false);
            }

            if (PlayerPrefs.GetInt("Cycle 4") == 1)
            {
                dog1.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Cycle 3") == 1)
            {
                Chart.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Cycle 5") == 1)
            {
                Dobermann.SetActive(false);
            }
        }
        // Hurdle mode runs with no rivals, including Dobermann1, which tournament mode never
        // hides.
        if (LevelSelection_Script.modeSelection == "HurdleMode")
        {
            Dalmatian.SetActive(false);
            dog1.SetActive(false);
            Chart.SetActive(false);
            Dobermann.SetActive(false);
            Dobermann1.SetActive(false);
        }
    }
}
