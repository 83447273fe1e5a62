/*
 * Drives a tap meter and timed crowd-sound muting. Update raises counter on each press and lets it
 * drain otherwise, then, while Start_timer.padle_anim is set, lights a growing bar of buttonArray
 * entries from it. After a 6 second delay, AudioSwitching runs every 10 seconds and sometimes
 * silences the AudioCheer objects for 8 seconds through a coroutine; rand is the state the two
 * share.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimator : MonoBehaviour
{
	
	public Animation playerAnim;
	public float passedTime;
	public float rotationOffset;
	public WrapMode wrapMode = WrapMode.Clamp;
	public float speed = 1;
	public float speedAdded = 1;
	public bool isCollide;
	/// <summary>
	/// Must hold at least 11 entries, since Update addresses indices 0 to 10.
	/// </summary>
	public GameObject[] buttonArray;
	public float counter;
    public float timeGame;
	public bool SpeedBool;
	GameObject[] audio1Resources;
	GameObject[] audio2Resources;
	private int rand;

	// Use this for initialization
	void Start ()
	{
	    // Tagged objects are gathered only once here, and each AudioCheer object needs an
	    // AudioSource, fetched again on every toggle.
	    audio2Resources = GameObject.FindGameObjectsWithTag("AudioFootball");
		audio1Resources = GameObject.FindGameObjectsWithTag("AudioCheer");
        InvokeRepeating("AudioSwitching",6f,10f);
	    counter = 0;
	}
	void AudioSwitching()
	{
	 // Random.Range with ints excludes the upper bound, so rand is 0 or 1 and muting happens on
	 // about half the calls.
	 rand = Random.Range(0, 2);
	 StartCoroutine("AudioOneToAudioTwo");

	}

	IEnumerator AudioOneToAudioTwo()
	{

		if(rand==0)
		{
		for (int i = 0; i <= audio1Resources.Length - 1; i++)
		{

			audio1Resources[i].GetComponent<AudioSource>().enabled = false;
		}


		}
        
		// rand is read again after the wait; the next AudioSwitching call comes 10 seconds after
		// the last, so rand still holds the value that muted the sources and they get re-enabled.
		yield return new WaitForSeconds(8f);
		if(rand==0)
		{
		for (int i = 0; i <= audio1Resources.Length - 1; i++)
		{
            
			audio1Resources[i].GetComponent<AudioSource>().enabled = true;
		}
		}
	}

	void FixedUpdate()
    {
	}

	// Update is called once per frame
	void Update ()
	{
			// GetMouseButtonDown is true only on the frame of the press, so each tap adds one
			// frame's 13 * deltaTime, about 0.22 at 60 fps, while other frames take off deltaTime,
			// about 1 per second; holding the button counts as one tap.
			if (Input.GetMouseButtonDown(0))
			{
				// The cap is checked before adding, so counter can end just above 11, and the
				// decay below can take it slightly under 0.
				if (counter <= 11)

				counter += 13 * Time.deltaTime;
			}
			else
			{
				if (counter > 0)
					counter -= Time.deltaTime;
			}
		   
			// Nothing is shown or hidden until Start_timer.padle_anim is set, though counter keeps
			// moving before that.
			if (Start_timer.padle_anim)
			{
			   
			

					// Each band of width 1 lights one more entry: counter 3.4 falls in the 4 band
					// and lights entries 0 to 3. Above 11 no branch matches and the bar keeps its
					// last state.
					if (counter <= 1)
					{

						buttonArray[0].SetActive(true);
						buttonArray[1].SetActive(false);
						buttonArray[2].SetActive(false);
						buttonArray[3].SetActive(false);
						buttonArray[4].SetActive(false);
						buttonArray[5].SetActive(false);
						buttonArray[6].SetActive(false);
						buttonArray[7].SetActive(false);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);

					}
					else if (counter <= 2)
					{
						buttonArray[1].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[2].SetActive(false);
						buttonArray[3].SetActive(false);
						buttonArray[4].SetActive(false);
						buttonArray[5].SetActive(false);
						buttonArray[6].SetActive(false);
						buttonArray[7].SetActive(false);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 3)
					{
						buttonArray[2].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[3].SetActive(false);
						buttonArray[4].SetActive(false);
						buttonArray[5].SetActive(false);
						buttonArray[6].SetActive(false);
						buttonArray[7].SetActive(false);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 4)
					{
						buttonArray[3].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[4].SetActive(false);
						buttonArray[5].SetActive(false);
						buttonArray[6].SetActive(false);
						buttonArray[7].SetActive(false);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 5)
					{
						buttonArray[4].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[3].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[5].SetActive(false);
						buttonArray[6].SetActive(false);
						buttonArray[7].SetActive(false);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 6)
					{
						buttonArray[3].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[4].SetActive(true);
						buttonArray[5].SetActive(true);
						buttonArray[6].SetActive(false);
						buttonArray[7].SetActive(false);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 7)
					{
						buttonArray[4].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[3].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[5].SetActive(true);
						buttonArray[6].SetActive(true);
						buttonArray[7].SetActive(false);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 8)
					{
						buttonArray[3].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[4].SetActive(true);
						buttonArray[5].SetActive(true);
						buttonArray[6].SetActive(true);
						buttonArray[7].SetActive(true);
						buttonArray[8].SetActive(false);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 9)
					{
						buttonArray[4].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[3].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[5].SetActive(true);
						buttonArray[6].SetActive(true);
						buttonArray[7].SetActive(true);
						buttonArray[8].SetActive(true);
						buttonArray[9].SetActive(false);
						buttonArray[10].SetActive(false);
					}
					else if (counter <= 10)
					{
						buttonArray[3].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[4].SetActive(true);
						buttonArray[5].SetActive(true);
						buttonArray[6].SetActive(true);
						buttonArray[7].SetActive(true);
						buttonArray[8].SetActive(true);
						buttonArray[9].SetActive(true);
						buttonArray[10].SetActive(false);

					}
					else if (counter <= 11)
					{
						buttonArray[4].SetActive(true);
						buttonArray[1].SetActive(true);
						buttonArray[2].SetActive(true);
						buttonArray[3].SetActive(true);
						buttonArray[0].SetActive(true);
						buttonArray[5].SetActive(true);
						buttonArray[6].SetActive(true);
						buttonArray[7].SetActive(true);
						buttonArray[8].SetActive(true);
						buttonArray[9].SetActive(true);
						buttonArray[10].SetActive(true);
					}

				

			}
		
		
	}




}
