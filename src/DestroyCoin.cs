using UnityEngine;

public class DestroyCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Removes the coin one second after it appears.
        Destroy(gameObject, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
