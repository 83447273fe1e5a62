using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class hurdleCollisionCheck : MonoBehaviour
{
	void Start()
	{

	}

	void Update()
	{

	}

	IEnumerator gameOver()
	{
		yield return new WaitForSeconds(4f);
		if (!GuiController.missionComplete)
		{
			GuiController.gameOver = true;
		}
	}
	private void Vibrate()
	{
		Handheld.Vibrate();
	}
	/// <summary>
	/// A hit from "Motorbike" vibrates and sets gameOver 4 seconds later, unless the mission is
	/// complete by then. Each hit starts another timer.
	/// </summary>
	void OnCollisionEnter(Collision c)
	{
		if (c.gameObject.name == "Motorbike" && !GuiController.missionComplete)
		{
			Vibrate();
			StartCoroutine(gameOver());
		}
	}
}
