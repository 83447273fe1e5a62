using UnityEngine;

public class OntriggerForcycle : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
        // This logs the quaternion z component, not an angle in degrees.
        Debug.Log("Rotation: " + transform.localRotation.z);
    }


    void OnTriggerEnter(Collider other)
    {
       
            Debug.Log("other.tra.name: " + other.transform.name);
       
    }

}
