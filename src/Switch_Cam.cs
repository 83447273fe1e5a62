/*
 * On each enable, shows three intro cameras in turn for 2, 1.5 and 1.5 seconds, then activates the
 * main camera; Cams needs at least three entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Switch_Cam : MonoBehaviour {

	public GameObject[] Cams;
	public GameObject cameraMain;
	void OnEnable(){
		StartCoroutine ("CamPos");

	}
	IEnumerator CamPos(){
		Cams [0].SetActive (true);
		yield return new WaitForSeconds (2);
		Cams [0].SetActive (false);
		Cams [1].SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Cams [1].SetActive (false);
		Cams [2].SetActive (true);
		yield return new WaitForSeconds (1.5f);
		Cams [2].SetActive (false);
		cameraMain.SetActive (true);
	}

}
