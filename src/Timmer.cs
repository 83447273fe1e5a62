using UnityEngine;
using System.Collections;

public class Timmer : MonoBehaviour {

	public float[] timeInSec;
	public TextMesh txtTime;
	public float timeForLevel;
	int mint, sce;
	public bool isTimeUp;
	bool isSoundPlaying;
	AudioSource _audioSourcs;

	void Start ()
	{
		isSoundPlaying = false;
		_audioSourcs = GetComponent<AudioSource>();

		// isTimeUp starts true outside easy mode, so Update never counts down there; the label
		// only shows the level's starting time.
		isTimeUp=PlayerData.Instance.getProperty(PlayerEnum.Mode)!=(int)Mode.EASY_MODE;
		timeForLevel = timeInSec [MainMenu_Script.levelNumber];
		// Whole seconds split into minutes and seconds, e.g. 125.7 gives 02:05.
		mint = (int)timeForLevel / 60;
		sce = (int)timeForLevel % 60;
		txtTime.text=string.Format ("{0:00}:{1:00}", mint, sce);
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
		mint = (int)timeForLevel / 60;
		sce = (int)timeForLevel % 60;
		txtTime.text=string.Format ("{0:00}:{1:00}", mint, sce);
		// Casting truncates, so 00:00 is reached while up to one second still remains.
		if(mint==0 && sce==0)
		{
			isTimeUp=true;
			GameEvents.SendMessage(GameState.GameOverWithTime, this);
		}

		// isSoundPlaying keeps the warning coroutine from starting again each frame.
		if(mint == 0 && sce<5 && !isSoundPlaying)
		{
			txtTime.color = Color.red; 
			AudioListener.volume =1f;
			StartCoroutine(playTimerSound());
			isSoundPlaying = true;
		}

	}

	IEnumerator playTimerSound()
	{
		// Each pass blinks red then white over one second until the shown seconds reach zero.
		while(sce > 0)
		{
			_audioSourcs.Play ();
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
