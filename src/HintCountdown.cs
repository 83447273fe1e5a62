/*
 * Blinks a set of hint texts count times, then hides them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HintCountdown : MonoBehaviour {
    public Text[] hints;
    public int count=0;
	// Use this for initialization
	void Start () {
        StartCoroutine(blink());
	}
	
	IEnumerator blink()
    {
        // Each round waits 0.5 s, hides all texts, waits 0.5 s and shows them again, so a count of
        // 3 takes 3 s; a count of 0 hides them at once.
        while(count>0)
        {
            yield return new WaitForSeconds(0.5f);
            count -= 1;
            foreach (Text item in hints)
            {
                item.enabled = false;
            }
            yield return new WaitForSeconds(0.5f);
            foreach(Text item in hints)
            {
                item.enabled = true;
            }
        }
        foreach (Text item in hints)
        {
            item.enabled = false;
        }
    }
}
