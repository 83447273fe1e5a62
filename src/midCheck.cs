using UnityEngine;

/// <summary>
/// Checkpoint trigger. The rider reaching it sets the flag of the checkpoint this object is named
/// after, which dialogueScript reads to aim the guide arrow.
/// </summary>
public class midCheck : MonoBehaviour
{
	public static bool bend1, bend2, bend3, bend4, bend5, bend6, bend7, bend8;
	public static bool bend9, bend10, bend11, bend12, bend13, bend14, bend15, bend16;
	public static bool bmid32, bmid42, bmid62, bmid63, bmid72, bmid82;

	/// <summary>
	/// Statics keep their values across scene loads, so each race starts with no checkpoint reached.
	/// </summary>
	void Start()
	{
		bend1 = bend2 = bend3 = bend4 = bend5 = bend6 = bend7 = bend8 = false;
		bend9 = bend10 = bend11 = bend12 = bend13 = bend14 = bend15 = bend16 = false;
		bmid32 = bmid42 = bmid62 = bmid63 = bmid72 = bmid82 = false;
	}

	void OnTriggerEnter(Collider c)
	{
		if (c.transform.name != "Player")
		{
			return;
		}
		switch (gameObject.name)
		{
			case "midObj1": bend1 = true; break;
			case "midObj2": bend2 = true; break;
			case "midObj31": bmid32 = true; break;
			case "midObj32": bend3 = true; break;
			case "midObj41": bmid42 = true; break;
			case "midObj42": bend4 = true; break;
			case "midObj5": bend5 = true; break;
			case "midObj61": bmid62 = true; break;
			case "midObj62": bmid63 = true; break;
			case "midObj63": bend6 = true; break;
			case "midObj71": bmid72 = true; break;
			case "midObj72": bend7 = true; break;
			case "midObj81": bmid82 = true; break;
			case "midObj82": bend8 = true; break;
			case "midObj9": bend9 = true; break;
			case "midObj10": bend10 = true; break;
			case "midObj11": bend11 = true; break;
			case "midObj12": bend12 = true; break;
			case "midObj13": bend13 = true; break;
			case "midObj14": bend14 = true; break;
			case "midObj15": bend15 = true; break;
			case "midObj16": bend16 = true; break;
		}
	}
}
