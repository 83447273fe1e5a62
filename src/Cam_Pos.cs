/*
 * Fifteen seconds after Start, sets the initial camera's depth to 0 for two seconds and then to
 * -1; separately plays the attached AudioSource three seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class Cam_Pos : MonoBehaviour {
    public GameObject Depth;
    public Camera Maincamera, Initialcamera;
    // Use this for initialization
    void Start ()
    {
        Invoke("CameraDepth", 15.0f);
        StartCoroutine("audioPlaying");
	}	
	// Update is called once per frame
	void Update ()
    {
       
    }
    void CameraDepth()
    {
        StartCoroutine("CameraDepths");
    }
    IEnumerator CameraDepths()
    {
        Initialcamera.depth = 0;
        yield return new WaitForSeconds(2.0f);
        Initialcamera.depth = -1;
    }
    IEnumerator audioPlaying()
    {
        yield return new  WaitForSeconds(3.0f);
        GetComponent<AudioSource>().Play();
    }

}
