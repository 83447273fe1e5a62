/*
 * Menu handlers for two scenes: each stores its number under PlayerPrefs key Secene and in static
 * SelectedScene, hides this panel and opens that scene's levels; BackPressed returns to cycle
 * selection.
 */
using UnityEngine;

public class SceneSelection : MonoBehaviour {

	public static int SelectedScene;

	public GameObject firstSceneLevels;
	public GameObject secondSceneLevels;
	public GameObject CycleSelection;
	public GameObject back;

	public void Scene1Clicked()
	{
		PlayerPrefs.SetInt ("Secene", 1);
		SelectedScene = 1;
		gameObject.SetActive (false);
		firstSceneLevels.SetActive (true);
	}

	public void Scene2Clicked()
	{
		PlayerPrefs.SetInt ("Secene", 2);
		SelectedScene = 2;
		gameObject.SetActive (false);
		secondSceneLevels.SetActive (true);
	}

	public void BackPressed()
	{
		gameObject.SetActive (false);
		CycleSelection.SetActive (true);
	}
}
