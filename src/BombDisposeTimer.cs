/*
 * Counts the static activationTime down every frame while GuiController reports neither game over
 * nor mission complete, and shows it in whole seconds. At 6 seconds or less, while still above 1,
 * it plays a tick clip at most once a second and the hurry-up clip once; at zero it sets the
 * game-over reason, vibrates, plays the time-up clip and 0.75 seconds later sets
 * GuiController.gameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BombDisposeTimer : MonoBehaviour
{
    public Text countdownTotalText;

    public AudioClip sound;
    public AudioClip timeUpSound;
    public AudioClip hurryUpSound;

    public bool soundController;
    public static float activationTime;
    public static int noOfDetections;
    // Use this for initialization
    void Start()
    {
        soundController = false;
        noOfDetections = 0;
    }

    public bool hurryUpAudioPlayOnce = false;
    public bool timeUpAudioPlayOnce = false;

    // Update is called once per frame
    void Update()
    {
        if (!GuiController.gameOver)
        {
            if (GuiController.missionComplete == false)
            {
                if (activationTime > 1)
                {
                    // The int cast truncates, so 5.9 shows as 5s; between 1 and 0 the text is not
                    // redrawn and keeps 1s.
                    countdownTotalText.text = (int)activationTime + "s";
                    if (activationTime <= 6)
                    {
                        if (!soundController)
                        {
                            StartCoroutine(WaitforSound());
                        }

                        // is only executed once
                        if (!hurryUpAudioPlayOnce)
                        {
                            hurryUpAudioPlayOnce = true;
                            GetComponent<AudioSource>().PlayOneShot(hurryUpSound);
                        }
                    }
                }

                activationTime -= Time.deltaTime;
                if (activationTime <= 0)
                {
                    countdownTotalText.text = (int)activationTime + "s";
                    GuiController.strGameOverReason = "Time Over!";

                    // Clamping keeps later frames near 0, so the text stays 0s while this branch
                    // repeats until gameOver is set.
                    activationTime = 0;

                    // TimeUp sets the flag before its first yield, which StartCoroutine runs at
                    // once, so vibration and the clip happen only once.
                    if (!timeUpAudioPlayOnce)
                    {
                        Vibrate();
                        StartCoroutine(TimeUp());
                    }
                }
            }
        }

    }

    void Vibrate()
    {
        Handheld.Vibrate();
    }
    IEnumerator WaitforSound()
    {
        soundController = true;
        GetComponent<AudioSource>().PlayOneShot(sound);
        yield return new WaitForSeconds(1);
        soundController = false;
    }

    IEnumerator TimeUp()
    {
        timeUpAudioPlayOnce = true;
        GetComponent<AudioSource>().PlayOneShot(timeUpSound);
        yield return new WaitForSeconds(0.75f);
        GuiController.gameOver = true;
    }

}
