/*
 * Counts a per-level time limit down each frame and shows it as MM:SS, turning the text red and
 * starting a beeping blink in the last seconds. The countdown runs only while isTimeUp is false,
 * which Start sets true outside easy mode.
 */
using UnityEngine;
using System.Collections;

public class Timmer : MonoBehaviour {

	public float[] timeInSec;
	public TextMesh txtTime;
	public float timeForLevel;
	int minutes, seconds;
	public bool isTimeUp;
	bool isSoundPlaying;
	AudioSource _audioSource;

	void Start ()
	{
		isSoundPlaying = false;
		_audioSource = GetComponent<AudioSource>();

		isTimeUp=PlayerData.Instance.getProperty(PlayerEnum.Mode)!=(int)Mode.EASY_MODE;
		timeForLevel = timeInSec [MainMenu_Script.levelNumber];
		minutes = (int)timeForLevel / 60;
		seconds = (int)timeForLevel % 60;
		txtTime.text=string.Format ("{0:00}:{1:00}", minutes, seconds);
	}

	void Update ()
	{
		if (UIController.isLevelComplete) {
			return;
		}
		if (!isTimeUp) {
			TimeCalculation ();
		}
	}

	void TimeCalculation()
	{
		timeForLevel = timeForLevel - Time.deltaTime;
		minutes = (int)timeForLevel / 60;
		seconds = (int)timeForLevel % 60;
		txtTime.text=string.Format ("{0:00}:{1:00}", minutes, seconds);
		// Casting truncates, so 0.7 seconds left already reads 00:00 and ends the level a fraction
		// early.
		if(minutes==0 && seconds==0)
		{
			isTimeUp=true;
			GameEvents.SendMessage(GameState.GameOverWithTime, this);
		}

		if(minutes == 0 && seconds<5 && !isSoundPlaying)
		{
			txtTime.color = Color.red; 
			AudioListener.volume =1f;
			StartCoroutine(playTimerSound());
			isSoundPlaying = true;
		}

	}

	IEnumerator playTimerSound()
	{
		// The loop reads seconds as TimeCalculation updates it each frame, so blinking stops once
		// it hits zero.
		while(seconds > 0)
		{
			_audioSource.Play ();
			txtTime.color = Color.red;                

			yield return new WaitForSeconds(.5f);
			txtTime.color = Color.white;                
			yield return new WaitForSeconds(.5f);

		}
	}

	public float getRemainingSec()
	{
		return timeForLevel;
	}
}
