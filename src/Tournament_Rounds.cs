/*
 * Gates the tournament rounds by a saved "round" number. Awake finds five round buttons by name,
 * locks them and their animators, and stores round 1 when nothing is saved. Start then unlocks
 * only the matching button. Each handler saves its round, sets
 * LevelSelection_Script.loadedLevelName and shows the loading object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tournament_Rounds : MonoBehaviour 
{
	/// <summary>
	/// GameObject.Find only returns active objects, so each named object must be active when Awake
	/// runs, or GetComponent on null throws.
	/// </summary>
	GameObject round1,round2,quarterfinal,semi,finale;
	public GameObject loading;

	void Awake()
	{
		round1 = GameObject.Find ("Round1");
		round2 = GameObject.Find ("Round2");
		quarterfinal = GameObject.Find ("Quater Final");
		semi = GameObject.Find ("Semi Final");
		finale = GameObject.Find ("Final");
		round1.GetComponent<Button> ().interactable = false;
		round2.GetComponent<Button> ().interactable = false;
		quarterfinal.GetComponent<Button> ().interactable = false;
		semi.GetComponent<Button> ().interactable = false;
		finale.GetComponent<Button> ().interactable = false;
		round1.GetComponent<Animator> ().enabled = false;
		round2.GetComponent<Animator> ().enabled = false;
		quarterfinal.GetComponent<Animator> ().enabled = false;
		semi.GetComponent<Animator> ().enabled = false;
		finale.GetComponent<Animator> ().enabled = false;
		// GetInt returns 0 when the key was never saved, so a new player starts at round 1.
		if (PlayerPrefs.GetInt ("round") == 0) 
		{
			PlayerPrefs.SetInt ("round", 1);
		}
	}

	void Start () 
	{
		// Exactly one button is unlocked, e.g. round 3 enables only the quarter-final. A value
		// outside 1 to 5 leaves all of them locked.
		if (PlayerPrefs.GetInt ("round") == 1) 
		{
			round1.GetComponent<Button> ().interactable = true;
			round1.GetComponent<Animator> ().enabled = true;

		}
		if (PlayerPrefs.GetInt ("round") == 2) 
		{
			round2.GetComponent<Button> ().interactable = true;
			round2.GetComponent<Animator> ().enabled = true;

		}
		if (PlayerPrefs.GetInt ("round") == 3) 
		{
			quarterfinal.GetComponent<Button> ().interactable = true;
			quarterfinal.GetComponent<Animator> ().enabled = true;

		}
		if (PlayerPrefs.GetInt ("round") == 4) 
		{
			semi.GetComponent<Button> ().interactable = true;
			semi.GetComponent<Animator> ().enabled = true;

		}
		if (PlayerPrefs.GetInt ("round") == 5) 
		{
			finale.GetComponent<Button> ().interactable = true;
			finale.GetComponent<Animator> ().enabled = true;

		}
	}

	public void Round1()
	{
		// Every round loads the same scene name and differs only in the saved round value, which
		// Start reads the next time it runs.
		PlayerPrefs.SetInt("round",1);
		LevelSelection_Script.loadedLevelName = "_Mountain Game";
		loading.SetActive(true);
		}

	public void Round2()
	{
		PlayerPrefs.SetInt("round",2);
		LevelSelection_Script.loadedLevelName = "_Mountain Game";
		loading.SetActive(true);
	}

	public void QuarerFinal()
	{
		PlayerPrefs.SetInt("round",3);
		LevelSelection_Script.loadedLevelName = "_Mountain Game";
		loading.SetActive(true);
	}
	public void SemiFinal()
	{
		PlayerPrefs.SetInt("round",4);
		LevelSelection_Script.loadedLevelName = "_Mountain Game";
		loading.SetActive(true);
	}
	public void Final()
	{
		PlayerPrefs.SetInt("round",5);
		LevelSelection_Script.loadedLevelName = "_Mountain Game";
		loading.SetActive(true);
	}
}
