/*
 * Writes the current level number once, in Start, into the Text component on this same object.
 * LevelSelection_Script.modeSelection decides whether the number is written or the text is
 * blanked.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelNumber : MonoBehaviour
{
	/// <summary>
	/// Shows the level number only in "Level" mode; every level, 11 to 16 too, shows its own
	/// number.
	/// </summary>
	void Start()
	{
		if (LevelSelection_Script.modeSelection == "Level")
		{
			// Cases 1 to 10 write the same strings that ToString would give, so the default
			// produces matching output; for example, level 12 shows "12" and level 0 shows "0".
			switch (MainMenu_Script.levelNumber)
			{
				case (1):
					transform.GetComponent<Text>().text = "1";
					break;
				case (2):
					transform.GetComponent<Text>().text = "2";
					break;
				case (3):
					transform.GetComponent<Text>().text = "3";
					break;
				case (4):
					transform.GetComponent<Text>().text = "4";
					break;
				case (5):
					transform.GetComponent<Text>().text = "5";
					break;
				case (6):
					transform.GetComponent<Text>().text = "6";
					break;
				case (7):
					transform.GetComponent<Text>().text = "7";
					break;
				case (8):
					transform.GetComponent<Text>().text = "8";
					break;
				case (9):
					transform.GetComponent<Text>().text = "9";
					break;
				case (10):
					transform.GetComponent<Text>().text = "10";
					break;
				default:
					transform.GetComponent<Text>().text = MainMenu_Script.levelNumber.ToString();
					break;
			}
		}
		else
		{
			transform.GetComponent<Text>().text = string.Empty;
		}
	}

	void Update()
	{

	}
}
