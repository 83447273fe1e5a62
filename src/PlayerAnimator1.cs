/*
 * Moves this object along a spline in physics steps, with taps speeding it up, and shows a
 * five-step tap meter. Update records each press in tapped and raises counter, which picks the
 * single lit buttonArray entry while Start_timer.padle_anim is set. FixedUpdate consumes tapped,
 * advances passedTime, tunes speedAdded through timeGame, and places and turns the transform from
 * the spline. Crowd-sound muting runs on the same 6, 10 and 8 second timing as PlayerAnimator.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimator1 : MonoBehaviour
{
	public Animation playerAnim;
	public float passedTime;
	public Spline spline;
	public float rotationOffset;
	public WrapMode wrapMode = WrapMode.Clamp;
	public float speed = 1;
	public float speedAdded = 1;
	public bool isCollide;
	/// <summary>
	/// Needs at least 5 entries; exactly one of indices 0 to 4 is active at a time.
	/// </summary>
	public GameObject[] buttonArray;
	GameObject[] audio1Resources;
	GameObject[] audio2Resources;
	public float timeGame;
	public bool SpeedBool;
	public float counter;
	bool tapped;
	// Use this for initialization
	void Start ()
	{
		audio2Resources = GameObject.FindGameObjectsWithTag("AudioFootball");
		audio1Resources = GameObject.FindGameObjectsWithTag("AudioCheer");
		InvokeRepeating("AudioSwitching",6f,10f);
		counter = 0;
	}
	private int rand;
	void AudioSwitching()
	{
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
		// next is taken before passedTime advances, so position uses the previous step's value
		// while the rotation below uses the updated one.
		float next = SplineUtilities.SplineUtils.WrapValue(passedTime, 0.0f, 1.0f, wrapMode);
		// A tap is kept by Update until a physics step takes it, so none is missed or taken twice.
		if (tapped)
        {
			tapped = false;
			SpeedBool = true;
			// A tap step adds speed, speedAdded and Example.speedSwap, all scaled by the step's
			// delta.
			passedTime += Time.deltaTime * (speed + speedAdded+Example.speedSwap);

        }
        else
        {
			SpeedBool = false;
            // Without a tap, Example.speedSwap is added unscaled by delta, so it moves passedTime
            // by the same amount each physics step whatever the step length.
            passedTime += Time.deltaTime * speed +Example.speedSwap;
        }
		if(SpeedBool){
				// Tapping ramps timeGame at twice the step's delta, up to about 5; speedAdded
				// steps from 0.002 up to 0.0042 by timeGame 1 and stays there above.
				if (timeGame <= 5)
				{
					timeGame += Time.deltaTime * 2;
					if (timeGame <= 0.1f)
					{
					speedAdded = 0.002f;
					}
					else if (timeGame <= 0.2f)
					{
					speedAdded = 0.003f;
					}
					else if (timeGame <= 0.6f)
					{
					speedAdded = 0.0035f;
					}
					else if (timeGame <= 0.8)
					{
					speedAdded = 0.0040f;
					}
					else if (timeGame <= 1f)
					{
					speedAdded = 0.0042f;
					}
				}
		}else if(!SpeedBool)
		{
						// A tap sets SpeedBool for one step only, and each step moves timeGame by
						// 2 * delta. timeGame therefore climbs only while taps land on more than
						// half the physics steps; otherwise it drains and may dip just below 0.
						if (timeGame >= 0)
					{
						timeGame -= Time.deltaTime * 2;
					
					}

					// Above 1 no branch matches, so speedAdded keeps its last value until timeGame
					// drops back.
					if (timeGame <= 0.1f)
					{
					speedAdded = 0.002f;
					}
					else if (timeGame <= 0.2f)
					{
					speedAdded = 0.003f;
					}
					else if (timeGame <= 0.6f)
					{
					speedAdded = 0.0035f;
					}
					else if (timeGame <= 0.8f)
					{
					speedAdded = 0.0040f;
					}
					else if (timeGame <= 1f)
					{
					speedAdded = 0.0042f;
					}

		}


		transform.rotation = spline.GetOrientationOnSpline (SplineUtilities.SplineUtils.WrapValue(passedTime + rotationOffset, 0.0f, 1.0f, wrapMode));
		transform.position = spline.GetPositionOnSpline(next) - transform.right * spline.GetCustomValueOnSpline(next) * 0.5f;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
        {
			tapped = true;
			// counter rises by one frame's 13 * deltaTime per press, up to just above 5, and
			// drains by deltaTime per frame.
			if (counter <= 5)
			counter += 13 * Time.deltaTime;
        }
        else
        {
            if (counter > 0)
                counter -= Time.deltaTime;
        }
		
		if(Start_timer.padle_anim)
		{
			
			if (counter <= 1)
			{
			
				buttonArray[0].SetActive(true);
				buttonArray[1].SetActive(false);
				buttonArray[2].SetActive(false);
				buttonArray[3].SetActive(false);
				buttonArray[4].SetActive(false);
			}
			else if (counter <= 2)
			{
				buttonArray[1].SetActive(true);
				buttonArray[0].SetActive(false);
				buttonArray[2].SetActive(false);
				buttonArray[3].SetActive(false);
				buttonArray[4].SetActive(false);
			}
			else if (counter <= 3)
			{
				buttonArray[2].SetActive(true);
				buttonArray[1].SetActive(false);
				buttonArray[0].SetActive(false);
				buttonArray[3].SetActive(false);
				buttonArray[4].SetActive(false);
			}
			else if (counter <= 4)
			{
				buttonArray[3].SetActive(true);
				buttonArray[1].SetActive(false);
				buttonArray[2].SetActive(false);
				buttonArray[0].SetActive(false);
				buttonArray[4].SetActive(false);
			}
			else if (counter > 4)
			{
				buttonArray[4].SetActive(true);
				buttonArray[1].SetActive(false);
				buttonArray[2].SetActive(false);
				buttonArray[3].SetActive(false);
				buttonArray[0].SetActive(false);
			}
			
		}
	}
}
