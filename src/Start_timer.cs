/*
 * Runs a five-second pre-race countdown drawn with immediate-mode GUI scaled from a 1024×768
 * layout. Start sets CountDown.stop and disables the AIAnimator on four cycles found by name.
 * FixedUpdate counts timeRemaining down. OnGUI shows the intro text and the seconds left, and from
 * 1 or below shows GO, re-enables the AI animators and the tagged player's PlayerAnimator, clears
 * CountDown.stop and sets padle_anim.
 */
using UnityEngine;

public class Start_timer : MonoBehaviour
{
	public static bool start;
	public Vector3 scale;
	private int timeint;
	public GUIStyle font;
	public Texture textBG;
	public float originalWidth = 1024;  // define here the original resolution
	public float originalHeight = 768; // you used to create the GUI contents 
	public Rect myRect;
	/// <summary>
	/// Counted down in FixedUpdate, where Time.deltaTime returns the fixed timestep.
	/// </summary>
	private float timeRemaining = 5;
	public static bool off;
	public bool hidetimer;
	public GameObject PlayerCycle;
	public static bool padle_anim = false;
	public GameObject btntexture;

	void Start ()
	{
		CountDown.stop = true;
		btntexture.SetActive (true);
		padle_anim = false;
		hidetimer = false;
		timeint = 0;
		off = false;
		PlayerCycle = GameObject.FindGameObjectWithTag ("bodies");
		GameObject.Find ("Cycle 4").GetComponent <AIAnimator> ().enabled = false;
		GameObject.Find ("Cycle 3").GetComponent <AIAnimator> ().enabled = false;
		GameObject.Find ("Cycle 5").GetComponent <AIAnimator> ().enabled = false;
		GameObject.Find ("Cycle 6").GetComponent <AIAnimator> ().enabled = false;

	}
	void FixedUpdate () {
		timeRemaining -= Time.deltaTime;
		// Truncated for display: 3.7 seconds left shows as 3.
		timeint = (int)timeRemaining;
	}
	void off_time ()
	{
		hidetimer = true;

	}
	void OnGUI ()
	{

		// Example: a 2048×1536 screen gives a scale of 2 on both axes, so the 1024×768 rects fill
		// it.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);	

		if (!hidetimer) {
			// In the range from 4 down to just over 1 the label reads 3, 2, 1, and shows 4 only at
			// exactly 4.0. Before 4 nothing is drawn.
			if (timeRemaining > 1) {		

				start = false;


				if (timeRemaining <= 4) {
				
					padle_anim = false;
					if (!GuiController.pause) {
						GUI.DrawTexture (myRect, textBG);

					}



					GUI.Label (new Rect (originalWidth / 4 - (50), originalHeight / 5 - (50), 40, 40), "Let's start a bicycle\nrace with the besties.", font); 
					GUI.Label (new Rect (originalWidth / 2 - (50), originalHeight / 2 - (50), 50, 50), "" + timeint, font);	
				}
			} else {
				// This branch repeats on every OnGUI pass during the half second until off_time
				// sets hidetimer, so each call here runs more than once.
				btntexture.SetActive (false);
				padle_anim = true;
				GUI.Label (new Rect (originalWidth / 2 - (50), originalHeight / 2 - (50), 50, 50), " GO!! ", font);
				CountDown.stop = false;
				Invoke ("off_time", 0.5f);
				GameObject.Find ("Cycle 4").GetComponent <AIAnimator> ().enabled = true;
				GameObject.Find ("Cycle 3").GetComponent <AIAnimator> ().enabled = true;
				GameObject.Find ("Cycle 5").GetComponent <AIAnimator> ().enabled = true;
				GameObject.Find ("Cycle 6").GetComponent <AIAnimator> ().enabled = true;
				PlayerCycle.GetComponent <PlayerAnimator> ().enabled = true;
			}
		}
		// Restores the saved matrix so later GUI drawing is not scaled.
		GUI.matrix = svMat; // restore matrix
	}
}
