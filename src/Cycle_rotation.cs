/*
 * Alternates the assigned object between local rotation (-90, 90, 0) and zero every three seconds,
 * after holding the first pose for six seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Cycle_rotation : MonoBehaviour
{
    public GameObject DogFinalPosition;
    // Use this for initialization
    void Start()
    {
        DogFinalPosition.transform.localEulerAngles = new Vector3(-90, 90f, 0f);
        StartCoroutine(resetpos());
    }
    IEnumerator resetpos()
    {

        yield return new WaitForSeconds(3f);
        DogFinalPosition.transform.localEulerAngles = new Vector3(-90, 90f, 0f);
        yield return new WaitForSeconds(3f);
        DogFinalPosition.transform.localEulerAngles = new Vector3(0, 0, 0);
        // Each pass starts a fresh copy of itself, so the cycle repeats forever.
        StartCoroutine(resetpos());


    }
}
