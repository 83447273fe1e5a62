using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Counts race time down every frame and raises game over when it runs out. Start resets the static
/// values because statics keep their values across scene loads.
/// </summary>
public class CountDown : MonoBehaviour {
    public static float myTimeLeftcheck;

    public static bool stop = false;

    float minutes;
    float seconds;
    public Text text;
    public float timeLeft = 80.0f;



    // Use this for initialization
    void Start () {
         myTimeLeftcheck = 0;
        stop = false;
    }

    // Update is called once per frame
    void Update()
    {

#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.DeleteAll();
        }
#endif

        StartCoroutine(updateCoroutine());
        if (stop)
        {
            return;
        }

        timeLeft -= Time.deltaTime;

        // Worked example: timeLeft 75.4 gives minutes 1 and seconds 15.4. Once timeLeft drops
        // below zero, Floor gives minutes -1, which ends the race.
        minutes = Mathf.Floor(timeLeft / 60);
        seconds = timeLeft % 60;

        if (seconds > 59) seconds = 59;
        if (minutes < 0)
        {
            stop = true;
            Vibrate();
            gameOver();
            minutes = 0;
            seconds = 0;
        }
        if (timeLeft < 10)
        {
            text.color = Color.red;
        }
        // GuiController reads this value and multiplies it by 3 for the time bonus.
        myTimeLeftcheck = timeLeft;
    }

    void Vibrate()
    {
        Handheld.Vibrate();
    }
    void gameOver()
    {
        if (GuiController.missionComplete == false)
        {
            GuiController.gameOver = true;
        }
    }
    IEnumerator updateCoroutine()
    {
        while (!stop)
        {

            text.text = string.Format("{0:0}:{1:00}", minutes, seconds);

            yield return new WaitForSeconds(0.2f);
        }

       
    }




}
