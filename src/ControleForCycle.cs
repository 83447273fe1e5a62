/*
 * Pushes a Rigidbody forward while a throttle flag is on, and plays an impact clip around one
 * speed band. Start clears the flag and resets the "started" pref, then launches StartDrive, which
 * turns the throttle on after one second. The press handler also turns it on and enables the
 * camera's audio, and the release handler turns it off. FixedUpdate reads the flag on each physics
 * step and adds speed by band, while Update caches the body's speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControleForCycle : MonoBehaviour
{

    public float speedfrwd;
    public float speedbkwrd;
    public float speedOverThanFour;
    public float speedOverThanTwelv;
    public float speedbkwrdTwelv;
    public float speedbkwrdSix;

    public GameObject rbcycle;
    protected Rigidbody rb;
    Vector3 myForward;
    Vector3 myBackWord;

    public AudioClip impact;
    private AudioSource audio;
    bool playImpact;

    public bool mouseDown;
    public GameObject MaincamAudio;

    void Start()
    {
        Time.timeScale = 1;
        // StartDrive and OnMouseDownIncreseSpeed set this pref to "yes" on the first throttle.
        PlayerPrefs.SetString("started", "no");
        // The coroutine runs to its first wait right away, so the mouseDown = false below does not
        // undo it; the flag comes on one second later.
        StartCoroutine(StartDrive());
        MaincamAudio.GetComponent<AudioSource>().enabled = false;
        audio = GetComponent<AudioSource>();
        mouseDown = false;
        playImpact = false;
        GuiController.gameOver = false;
        rb = rbcycle.gameObject.GetComponent<Rigidbody>();
    }

    IEnumerator StartDrive()
    {
        Debug.Log("Drived Called");
        yield return new WaitForSeconds(1f);
        Debug.Log("Drived Called after 1 sec");
        Time.timeScale = 1;
        mouseDown = true;
        if (PlayerPrefs.GetString("started") == "no")
        {
            PlayerPrefs.SetString("started", "yes");
        }
    }

    void Update()
    {
        speed = rb.velocity.magnitude;
    }


    float speed;
    float myTimer;

    public void OnMouseDownIncreseSpeed()
    {
        if (PlayerPrefs.GetString("started") == "no")
        {
            PlayerPrefs.SetString("started", "yes");
        }
        mouseDown = true;
        Time.timeScale = 1;
        MaincamAudio.GetComponent<AudioSource>().enabled = true;
    }

    public void OnMouseUpSpeed()
    {
        mouseDown = false;
    }

    public void OnMouseDownReduceSpeed()
    {
        // After the pull-back, both branches below set zero, so any speed of 10 or less is zeroed:
        // 8 after the subtraction becomes 0, while 12 is kept.
        rb.velocity -= rb.transform.forward * speedbkwrd * Time.deltaTime;
        if (rb.velocity.magnitude < 3)
        {
            rb.velocity = new Vector3(0, 0, 0);
        }
        else if (rb.velocity.magnitude >= 3 && rb.velocity.magnitude <= 10)
        {
            rb.velocity = new Vector3(0, 0, 0);
        }
    }

    void FixedUpdate()
    {
        if (rb.velocity.magnitude >= 26)
        {
        }
        if (mouseDown)
        {
            // Time.deltaTime is the fixed step here. Speeds from 4 to 11 also get
            // speedOverThanFour added whole, not scaled by time, and 12 to 25 get
            // speedOverThanTwelv scaled by the step. A speed such as 11.5 falls between the bands
            // and gets only the base push.
            rb.velocity += rb.transform.forward * speedfrwd / 4f * Time.deltaTime;
            if (rb.velocity.magnitude >= 4 && rb.velocity.magnitude <= 11)
            {
                rb.velocity += rb.transform.forward * speedOverThanFour;
            }
            else if (rb.velocity.magnitude >= 12 && rb.velocity.magnitude <= 25)
            {
                rb.velocity += rb.transform.forward * speedOverThanTwelv * Time.deltaTime;
            }
        }

        // Arms the impact clip on any physics step whose speed is within 23 to 24, so it can
        // repeat on each step while the speed stays there.
        if (rb.velocity.magnitude >= 23)
        {
            if (rb.velocity.magnitude <= 24)
            {
                playImpact = true;
            }
        }

        if (playImpact)
        {
            audio.PlayOneShot(impact);
            playImpact = false;
        }
    }

    void Uptotwentysix()
    {
        if (rb.velocity.magnitude >= 26)
        {
            rb.velocity = new Vector3(-23.1f, -2.7f, 13.4f); // speed limit
        }
    }

}
