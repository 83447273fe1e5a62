/*
 * Handles the mode panel's buttons: each mode stores its Mode value, names the scene for
 * LevelSelection_Script, shows the loading object if one is set and hides this panel; back only
 * plays the click and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ModeSelection : MonoBehaviour {

	public GameObject[] VRData;
	public GameObject NormalCanvas;
	public GameObject[] HideObject;

	// Use this for initialization
	void Start () {

	}

	public GameObject loadingObj;

	public void NormalMode()
	{
		SoundManager._instent.playBtnSound ();
		// Normal play stores EASY_MODE (0) and VR mode 1, kept in PlayerPrefs under the enum name.
		PlayerData.Instance.setProperty (PlayerEnum.Mode,(int)Mode.EASY_MODE);

		LevelSelection_Script.loadedLevelName = "_Mountain Game 1" ;
		if (loadingObj) {
			loadingObj.SetActive (true);
		}
		this.gameObject.SetActive(false);

	}
	public void VRMode()
	{
		SoundManager._instent.playBtnSound ();
		// VR mode also turns tilt off by storing 0.
		PlayerPrefs.SetInt ("tilt", 0);
		PlayerData.Instance.setProperty (PlayerEnum.Mode, 1);

		LevelSelection_Script.loadedLevelName = "_Mountain Game 1" ;
		if (loadingObj) {
			loadingObj.SetActive (true);
		}
		this.gameObject.SetActive(false);
	}
	public void btnBack()
	{
		SoundManager._instent.playBtnSound ();
		this.gameObject.SetActive (false);
	}

}
