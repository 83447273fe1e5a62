/*
 * Ends the mission when an object named "Player" enters this trigger before the game is over, by
 * setting GuiController.missionComplete. It then unlocks a level by storing "open" under a
 * "levelN" PlayerPrefs key chosen from this finish object's own name.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class finishCheck : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
		
	}
	void OnTriggerEnter(Collider c)
	{
		if (c.transform.name == "Player" && !GuiController.gameOver)
		{
			Debug.Log(c.transform.name);

			GuiController.missionComplete = true;
			
			// "End point" unlocks level 3, and any name not listed falls to the default, which
			// writes "level2" again.
			switch (gameObject.name)
			{
			    
				case "collegeEnd":
					PlayerPrefs.SetString("level2", "open");
					break;
				case "End point":
					PlayerPrefs.SetString("level3", "open");
					break;
				case "gatheringEnd":
					PlayerPrefs.SetString("level4", "open");
					break;
				case "helpEnd":
					PlayerPrefs.SetString("level5", "open");
					break;
				case "pharmacyEnd":
					PlayerPrefs.SetString("level6", "open");
					break;
				case "cinemaEnd":
					PlayerPrefs.SetString("level7", "open");
					break;
				case "dateEnd":
					PlayerPrefs.SetString("level8", "open");
					break;
				case "swimEnd":
					PlayerPrefs.SetString("level9", "open");
					break;
				case "danceEnd":
					PlayerPrefs.SetString("level10", "open");
					break;
				default:
					PlayerPrefs.SetString("level2", "open");
					break;
			}
		}
	}
	
}
