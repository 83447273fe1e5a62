/*
 * Awake runs first. It enables the current level's checkpoint objects, prepares the timer and, for
 * level 2, the race objects and countdown, then calls OnStartOk so time runs and the start dialog
 * is gone before any frame. Start, which Unity calls after every Awake, moves mainPlayer to the
 * level's start transform and enables its finish object. Update then reads static flags on
 * midCheck each frame to aim the arrow at the next unreached checkpoint and finally at the finish.
 * All three switch on MainMenu_Script.levelNumber, so a level outside 1 to 16 gets no checkpoint,
 * no start position and a still arrow.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up the level in MainMenu_Script.levelNumber. It enables that level's checkpoints, places
/// the rider, fills in the texts and steers the guide arrow every frame.
/// </summary>
public class dialogueScript : MonoBehaviour
{
	/// <summary>
	/// Checkpoints grouped by level, with the digits after midObj giving the level and then the
	/// checkpoint: one each for levels 1, 2, 5 and 9 to 16, two each for levels 3, 4, 7 and 8, and
	/// three for level 6.
	/// </summary>
	public GameObject midObj1;
	public GameObject midObj2;

	public GameObject midObj31;
	public GameObject midObj32;

	public GameObject midObj41;
	public GameObject midObj42;

	public GameObject midObj5;

	public GameObject midObj61;
	public GameObject midObj62;
	public GameObject midObj63;

	public GameObject midObj71;
	public GameObject midObj72;
	public GameObject midObj81;
	public GameObject midObj82;

	public GameObject midObj9;
	public GameObject midObj10;
	public GameObject midObj11;
	public GameObject midObj12;
	public GameObject midObj13;
	public GameObject midObj14;
	public GameObject midObj15;
	public GameObject midObj16;
    /// <summary>
    /// Enabled for level 2 in both Awake and Start.
    /// </summary>
    public GameObject raceLevelObjects;
    public GameObject time1, time2, time3;  
    public GameObject startDialog;
	public GameObject mainPlayer;
	public GameObject arrow;

	/// <summary>
	/// Finish objects, enabled in Start. Levels 11 to 16 reuse the routes of levels 1 to 6
	/// (college, race, gathering, help, pharmacy and cinema, in that order). raceEndObj serves
	/// level 12 only; level 2 enables raceLevelObjects instead.
	/// </summary>
	public GameObject collegeEndObj;
	public GameObject gatheringEndObj;
	public GameObject helpEndObj;
	public GameObject pharmacyEndObj;
	public GameObject cinemaEndObj;
	public GameObject dateEndObj;
	public GameObject swimEndObj;
	public GameObject danceEndObj;
	public GameObject marryEndObj;
	public GameObject raceEndObj;

	/// <summary>
	/// Each pair gives a level's start pose, copied to mainPlayer in Start, and the finish that the
	/// arrow aims at in Update.
	/// </summary>
	public Transform collegeStart;
	public Transform collegeEnd;
	public Transform raceStart;
	public Transform raceEnd;
	public Transform gatheringStart;
	public Transform gatheringEnd;
	public Transform helpStart;
	public Transform helpEnd;
	public Transform pharmacyStart;
	public Transform pharmacyEnd;
	public Transform cinemaStart;
	public Transform cinemaEnd;
	public Transform dateStart;
	public Transform dateEnd;
	public Transform swimStart;
	public Transform swimEnd;
	public Transform danceStart;
	public Transform danceEnd;
	public Transform marryStart;
	public Transform marryEnd;

	/// <summary>
	/// Levels 1 to 4 also set winText, and only level 2 sets gameOverText; in other levels these
	/// keep whatever text they already had. Level 14 leaves startText unchanged.
	/// </summary>
	public Text startText;
	public Text winText;
	public Text gameOverText;

	public string playerPrefs;

	void Awake()
	{
        // Both branches give the three timer objects the same scales; level 2 differs only by
        // showing raceLevelObjects and enabling the CountDown.
        if (MainMenu_Script.levelNumber ==2)
        {
            raceLevelObjects.SetActive(true);
            // Needs an active object named "Text_Level" with a CountDown component, since
            // GameObject.Find skips inactive objects and GetComponent would return null.
            GameObject.Find("Text_Level").GetComponent<CountDown>().enabled = true ; 
            time1.transform.localScale =  new Vector2(.7736831f, .7736831f) ;
            time2.transform.localScale =  new Vector2(1f, 1f);
            time3.transform.localScale =  new Vector2(1f, 1f);
        }
        else
        {
            time1.transform.localScale =  new Vector2(.7736831f, .7736831f) ;
            time2.transform.localScale =  new Vector2(1f, 1f);
            time3.transform.localScale =  new Vector2(1f, 1f);
        }
        // Only the current level's checkpoints are enabled here; all others keep the active state
        // they have in the scene.
        switch (MainMenu_Script.levelNumber)
		{
			case 1:
				midObj1.SetActive(true);
				break;
			case 2:
				midObj2.SetActive(true);
				break;
			case 3:
				midObj31.SetActive(true);
				midObj32.SetActive(true);
				break;
			case 4:
				midObj41.SetActive(true);
				midObj42.SetActive(true);
				break;
			case 5:
				midObj5.SetActive(true);
				break;
			case 6:
				midObj61.SetActive(true);
				midObj62.SetActive(true);
				midObj63.SetActive(true);
				break;
			case 7:
				midObj71.SetActive(true);
				midObj72.SetActive(true);
				break;
			case 8:
				midObj81.SetActive(true);
				midObj82.SetActive(true);
				break;
			case 9:
				midObj9.SetActive(true);
				break;
			case 10:
				midObj10.SetActive(true);
				break;
			case 11:
				midObj11.SetActive(true);
				break;
			case 12:
				midObj12.SetActive(true);
				break;
			case 13:
				midObj13.SetActive(true);
				break;
			case 14:
				midObj14.SetActive(true);
				break;
			case 15:
				midObj15.SetActive(true);
				break;
			case 16:
				midObj16.SetActive(true);
				break;
		}

		// Calling this from Awake means the start dialog is hidden and Time.timeScale is 1 before
		// the first frame, even if time was left paused earlier.
		OnStartOk();
	}

	/// <summary>
	/// Both position and rotation are copied, so the rider also takes on the start transform's
	/// facing.
	/// </summary>
	void Start()
	{
		switch (MainMenu_Script.levelNumber)
		{
			case 1:
				mainPlayer.transform.position = collegeStart.position;
				mainPlayer.transform.rotation = collegeStart.rotation;
				collegeEndObj.SetActive(true);
				startText.text = "It'll Bring Adventure Into Your Life";
				winText.text = "Good!\nYou arrived a bit late, but not much.";
				break;
		    case 2:
			        Debug.Log("This is Working And this should in this:");
			        mainPlayer.transform.position = raceStart.position;
			        mainPlayer.transform.rotation = raceStart.rotation;
                    raceLevelObjects.SetActive(true);
                    startDialog.SetActive(false);
			        startText.text = " Use your energy correctly, Continuous pedaling will tire you.";
			        gameOverText.text = "You lost!\nYou didn't find finish point";
			        winText.text = "Hey Champion!\nCongratulation for winning";
                    break;
			
			case 3:
				mainPlayer.transform.position = gatheringStart.position;
				mainPlayer.transform.rotation = gatheringStart.rotation;
				gatheringEndObj.SetActive(true);
				startText.text = "If you will reache in time to finish point.\nThis will be a World Record";
				winText.text = "You are just in time, Enjoy.";
				break;
			case 4:
				mainPlayer.transform.position = helpStart.position;
				mainPlayer.transform.rotation = helpStart.rotation;
				helpEndObj.SetActive(true);
				startText.text = "Hurry Up, You'll discover new part of the world";
				winText.text = "Good!\nYou saved your time.";
				break;
			case 5:
				mainPlayer.transform.position = pharmacyStart.position;
				mainPlayer.transform.rotation = pharmacyStart.rotation;
				pharmacyEndObj.SetActive(true);
				startText.text = "Red bull rampage from start to finish";
				break;
			case 6:
				mainPlayer.transform.position = cinemaStart.position;
				mainPlayer.transform.rotation = cinemaStart.rotation;
				cinemaEndObj.SetActive(true);
				startText.text = "Downhill Mountain Biking, Freeride & \n Dirt Jumping BEST OF Queenstown New World";
				break;
			case 7:
				mainPlayer.transform.position = dateStart.position;
				mainPlayer.transform.rotation = dateStart.rotation;
				dateEndObj.SetActive(true);
				startText.text = "If you do not follow the bicycle path, you fall."; 
				break;
			case 8:
				mainPlayer.transform.position = swimStart.position;
				mainPlayer.transform.rotation = swimStart.rotation;
				swimEndObj.SetActive(true);
				startText.text = "The faster you finish your parcels, the more money you'll get";
				break;
			case 9:
				mainPlayer.transform.position = danceStart.position;
				mainPlayer.transform.rotation = danceStart.rotation;
				danceEndObj.SetActive(true);
				startText.text = "Make the boring weekend a thrilling one";
				break;
			case 10:
				mainPlayer.transform.position = marryStart.position;
				mainPlayer.transform.rotation = marryStart.rotation;
				marryEndObj.SetActive(true);
				startText.text = "Try to avoid magnetic hidden fields";
				break;
			case 11:
				mainPlayer.transform.position = collegeStart.position;
				mainPlayer.transform.rotation = collegeStart.rotation;
				collegeEndObj.SetActive(true);
				startText.text = "Reach at finish line to earn more points";
				break;
			case 12:
				mainPlayer.transform.position = raceStart.position;
				mainPlayer.transform.rotation = raceStart.rotation;
				raceEndObj.SetActive(true);
				startText.text = "Drvie safe, Magnetic Fields around here";
				break;
			case 13:
				mainPlayer.transform.position = gatheringStart.position;
				mainPlayer.transform.rotation = gatheringStart.rotation;
				gatheringEndObj.SetActive(true);
				startText.text = "avoid high jumps";
				break;
			case 14:
				mainPlayer.transform.position = helpStart.position;
				mainPlayer.transform.rotation = helpStart.rotation;
				helpEndObj.SetActive(true);
				break;
			case 15:
				mainPlayer.transform.position = pharmacyStart.position;
				mainPlayer.transform.rotation = pharmacyStart.rotation;
				pharmacyEndObj.SetActive(true);
				startText.text = "Beware of Stones";
				break;
			case 16:
				mainPlayer.transform.position = cinemaStart.position;
				mainPlayer.transform.rotation = cinemaStart.rotation;
				cinemaEndObj.SetActive(true);
				startText.text = "Finish this race to unlock new Levels";
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// The midCheck flags are static and are only read here. LookAt runs every frame, so the arrow
	/// keeps turning toward its target as it moves.
	/// </summary>
	void Update()
	{
		switch (MainMenu_Script.levelNumber)
		{
			case 1:
				// For one-checkpoint levels, a false end flag aims at the checkpoint and a true
				// one at the finish; for example, level 1 with bend1 true aims at collegeEnd.
				if (midCheck.bend1 == false)
				{
					arrow.transform.LookAt(midObj1.transform);
				}
				else
				{
					arrow.transform.LookAt(collegeEnd.transform);
				}
				break;
			case 2:
				if (midCheck.bend2 == false)
				{
					arrow.transform.LookAt(midObj2.transform);
				}
				else
				{
					arrow.transform.LookAt(raceEnd.transform);
				}
				break;
			case 3:
				// Two-checkpoint levels check the second-checkpoint flag and the end flag.
				// False/false aims at the first checkpoint, true/false at the second, and
				// true/true at the finish. A state with bmid32 false and bend3 true matches no
				// branch, so the arrow keeps its last direction.
				if (midCheck.bmid32 == false && midCheck.bend3 == false)
				{
					arrow.transform.LookAt(midObj31.transform);
				}
				else if (midCheck.bmid32 == true && midCheck.bend3 == false)
				{
					arrow.transform.LookAt(midObj32.transform);
				}
				else if (midCheck.bmid32 == true && midCheck.bend3 == true)
				{
					arrow.transform.LookAt(gatheringEnd.transform);
				}
				break;
			case 4:
				if (midCheck.bmid42 == false && midCheck.bend4 == false)
				{
					arrow.transform.LookAt(midObj41.transform);
				}
				else if (midCheck.bmid42 == true && midCheck.bend4 == false)
				{
					arrow.transform.LookAt(midObj42.transform);
				}
				else if (midCheck.bmid42 == true && midCheck.bend4 == true)
				{
					arrow.transform.LookAt(helpEnd.transform);
				}
				break;
			case 5:
				if (midCheck.bend5 == false)
				{
					arrow.transform.LookAt(midObj5.transform);
				}
				else
				{
					arrow.transform.LookAt(pharmacyEnd.transform);
				}
				break;
			case 6:
				// Trace: bmid62 true, bmid63 false and bend6 false aim at midObj62, while all
				// three true aim at cinemaEnd. A combination with a later flag set but an earlier
				// one clear matches no branch.
				if (midCheck.bmid62 == false && midCheck.bmid63 == false && midCheck.bend6 == false)
				{
					arrow.transform.LookAt(midObj61.transform);
				}
				else if (midCheck.bmid62 == true && midCheck.bmid63 == false && midCheck.bend6 == false)
				{
					arrow.transform.LookAt(midObj62.transform);
				}
				else if (midCheck.bmid62 == true && midCheck.bmid63 == true && midCheck.bend6 == false)
				{
					arrow.transform.LookAt(midObj63.transform);
				}
				else if (midCheck.bmid62 == true && midCheck.bmid63 == true && midCheck.bend6 == true)
				{
					arrow.transform.LookAt(cinemaEnd.transform);
				}
				break;
			case 7:
				if (midCheck.bmid72 == false && midCheck.bend7 == false)
				{
					arrow.transform.LookAt(midObj71.transform);
				}
				else if (midCheck.bmid72 == true && midCheck.bend7 == false)
				{
					arrow.transform.LookAt(midObj72.transform);
				}
				else if (midCheck.bmid72 == true && midCheck.bend7 == true)
				{
					arrow.transform.LookAt(dateEnd.transform);
				}
				break;
			case 8:
				if (midCheck.bmid82 == false && midCheck.bend8 == false)
				{
					arrow.transform.LookAt(midObj81.transform);
				}
				else if (midCheck.bmid82 == true && midCheck.bend8 == false)
				{
					arrow.transform.LookAt(midObj82.transform);
				}
				else if (midCheck.bmid82 == true && midCheck.bend8 == true)
				{
					arrow.transform.LookAt(swimEnd.transform);
				}
				break;
			case 9:
				if (midCheck.bend9 == false)
				{
					arrow.transform.LookAt(midObj9.transform);
				}
				else
				{
					arrow.transform.LookAt(danceEnd.transform);
				}
				break;
			case 10:
				if (midCheck.bend10 == false)
				{
					arrow.transform.LookAt(midObj10.transform);
				}
				else
				{
					arrow.transform.LookAt(marryEnd.transform);
				}
				break;
			case 11:
				if (midCheck.bend11 == false)
				{
					arrow.transform.LookAt(midObj11.transform);
				}
				else
				{
					arrow.transform.LookAt(collegeEnd.transform);
				}
				break;
			case 12:
				if (midCheck.bend12 == false)
				{
					arrow.transform.LookAt(midObj12.transform);
				}
				else
				{
					arrow.transform.LookAt(raceEnd.transform);
				}
				break;
			case 13:
				if (midCheck.bend13 == false)
				{
					arrow.transform.LookAt(midObj13.transform);
				}
				else
				{
					arrow.transform.LookAt(gatheringEnd.transform);
				}
				break;
			case 14:
				if (midCheck.bend14 == false)
				{
					arrow.transform.LookAt(midObj14.transform);
				}
				else
				{
					arrow.transform.LookAt(helpEnd.transform);
				}
				break;
			case 15:
				if (midCheck.bend15 == false)
				{
					arrow.transform.LookAt(midObj15.transform);
				}
				else
				{
					arrow.transform.LookAt(pharmacyEnd.transform);
				}
				break;
			case 16:
				if (midCheck.bend16 == false)
				{
					arrow.transform.LookAt(midObj16.transform);
				}
				else
				{
					arrow.transform.LookAt(cinemaEnd.transform);
				}
				break;
		}
	}

	/// <summary>
	/// Public so a button can call it as well. It resets Time.timeScale to 1, which resumes
	/// anything that runs on scaled time.
	/// </summary>
	public void OnStartOk()
	{
		Time.timeScale = 1f;
		startDialog.SetActive(false);
	}
}
