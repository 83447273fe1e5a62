using UnityEngine;

public class PlayerCycleActive : MonoBehaviour {


	public GameObject[] PlayerCycle;
	// Use this for initialization
	void Awake () {

		// Only the first entry is switched on; others keep their scene state, and an empty array
		// throws here.
		PlayerCycle [0].SetActive (true);

	}
}
