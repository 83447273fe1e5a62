/*
 * Destroys the object named Start_Gate when anything tagged Player enters this trigger.
 */
using UnityEngine;

public class DoorEnter : MonoBehaviour {
  
    public GameObject Cycle;
	// Use this for initialization
	void Start () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Player")
        {
            Destroy(GameObject.Find("Start_Gate"));
        }
     }
	
}
