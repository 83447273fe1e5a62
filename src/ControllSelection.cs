/*
 * Keeps a control choice under PlayerPrefs key tilt, 0 for tilt and 1 for swap, and shows it by
 * enabling the first child of the matching button image and disabling the other's. The tilt and
 * swap handlers store the choice and update both markers, and every handler plays a button sound
 * through SoundManager._instent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllSelection : MonoBehaviour {

	public GameObject ControlPanel;
	public Image[] buttons;
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt ("tilt") == 0) 
		{
			// Child 0 of each button is its selected marker; a saved value other than 0 or 1
			// leaves both markers as they are.
			buttons [0].gameObject.transform.GetChild (0).gameObject.SetActive (true);
			buttons [1].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("tilt") == 1) 
		{
			buttons [1].gameObject.transform.GetChild (0).gameObject.SetActive (true);
			buttons [0].gameObject.transform.GetChild (0).gameObject.SetActive (false);
		}
		// A saved choice stays; with none, swap (1) is stored.
		PlayerPrefs.SetInt ("tilt",PlayerPrefs.GetInt ("tilt",1));
	}

	public void ControlOpen()
	{
		SoundManager._instent.playBtnSound ();
		ControlPanel.SetActive (true);
	}

	public void tilt()
	{
		SoundManager._instent.playBtnSound ();
		PlayerPrefs.SetInt ("tilt",0);
		buttons [0].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		buttons [1].gameObject.transform.GetChild (0).gameObject.SetActive (false);
	}

	public void swap()
	{
		SoundManager._instent.playBtnSound ();
		PlayerPrefs.SetInt ("tilt",1);
		buttons [1].gameObject.transform.GetChild (0).gameObject.SetActive (true);
		buttons [0].gameObject.transform.GetChild (0).gameObject.SetActive (false);
	}

	public void Back()
	{
		SoundManager._instent.playBtnSound ();
		ControlPanel.SetActive (false);
	}
}
