/*
 * Places the player and an intro camera at poses picked by the saved SelectLevel index and keeps
 * the player hidden. Once the static activewait flag is true, it waits delayTime seconds, then
 * swaps the intro camera and the first start-scene object for the player and gameplay objects. The
 * same level index reads both pose arrays, so each needs an entry for every level.
 */
using UnityEngine;
using System.Collections;

public class ActiveObjects : MonoBehaviour {

	public static bool activewait=false;
	public float delayTime;
	public GameObject[] startScene;
	public GameObject[] playerPos;
	public GameObject[] initCamPos;
	public GameObject initialCamera;
	public GameObject gamePlay;
	public GameObject player;

	bool toggle;
	/// <summary>
	/// Lets Update start the delayed switch only once per instance, even while activewait stays
	/// true.
	/// </summary>
	bool once;

	void Start()
	{

		initialCamera.SetActive (true);
		player.SetActive (false);

		// Reset on each Start because a static field keeps its value for the life of the app, not
		// per scene.
		activewait = false; 
		player.transform.position = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
		player.transform.localRotation = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;

		initialCamera.transform.position = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
		initialCamera.transform.localRotation = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;
	}
	void Toggle()
	{
		toggle = !toggle;

		if (toggle) {
			player.transform.position = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
			player.transform.localRotation = playerPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;

			initialCamera.transform.position = initCamPos[2].transform.position;
			initialCamera.transform.localRotation = initCamPos[2].transform.localRotation;
		} else {
			initialCamera.transform.position = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.position;
			initialCamera.transform.localRotation = initCamPos [PlayerPrefs.GetInt ("SelectLevel")].transform.localRotation;
		}
		}


	void Update()
	{
		if (activewait && !once) {
			once = true;
			StartCoroutine ("wait1");
		}
	}

	IEnumerator wait1()
	{
		yield return new WaitForSeconds (delayTime);
		startScene [0].SetActive (false);
		initialCamera.SetActive (false);
		player.SetActive (true);
		gamePlay.SetActive (true);
	}
}
