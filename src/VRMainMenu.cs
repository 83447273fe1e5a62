/*
 * VR menu buttons: vrPlay starts the game scene at level 1 and shows the loading object; vrExit
 * quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VRMainMenu : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public GameObject loading;

    public void vrPlay()
    {
        SceneManager.LoadSceneAsync("_Mountain Game 1");
        loading.SetActive(true);
        // The async load finishes on a later frame, so level 1 is stored before the new scene
        // reads it.
        GameStateManager._instance().currentLevel(1);
        MainMenu_Script.levelNumber = 1;
        Debug.Log("Call");
    }
        public void vrExit()
        {
            Application.Quit();
        }
    }
