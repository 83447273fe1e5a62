/*
 * Turns a held speed button into a ramping static speed. While it is held, timeGame rises at twice
 * the smoothed frame time until it passes 5; once released, it falls. speed steps through 0, 4, 6,
 * 8 and 12 by band.
 */
using UnityEngine;

public class TouchButtonlogic : MonoBehaviour
{

	public static float speed=0;

	public float timeGame;
	public bool SpeedBool=false;

	void Start ()
	{
		speed = 0;
	
	}

	void Update ()
	{ 
		if(!SpeedBool)
		{
			if (timeGame <0) {
				


			} 
			else 
			{
				timeGame -= Time.smoothDeltaTime * 2;
				// Above 3 no band matches, so speed keeps its last value. Example: timeGame 0.6
				// gives speed 4.
				if (timeGame <= .5f) {
					speed = 0;
				}
				else if (timeGame <= .7f) {
					speed = 4;
				} 
				else if (timeGame <= 1)
				{
					speed = 6;
				} 
				else if (timeGame <= 2) 
				{
					speed = 8;
				} 
				else if (timeGame <= 3) 
				{
					speed =12;
				}


			}

		}

		else if(SpeedBool  && timeGame<=5)
		{
			timeGame += Time.smoothDeltaTime * 2;
			if (timeGame <= .5f) {
				speed = 0;
			}
			else if (timeGame <= .7f) {
				speed = 4;
			} 
			else if (timeGame <= 1)
			{
				speed = 6;
			} 
			else if (timeGame <= 2) 
			{
				speed = 8;
			} 
			else if (timeGame <= 3) 
			{
				speed =12;
			}

		}


	}

	public void SpeedButtonUp()
	{

		SpeedBool = false;

	}
	public void SpeedButtonDown()
	{

		SpeedBool = true;

	}
}
