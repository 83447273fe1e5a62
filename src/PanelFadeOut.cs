using UnityEngine;
using UnityEngine.UI;

public class PanelFadeOut : MonoBehaviour {


	public GameObject fade;
	
	// Use this for initialization
	void Start () {
		// Turns the fade object on at scene start regardless of its saved active state.
		fade.SetActive (true);

	}
}
