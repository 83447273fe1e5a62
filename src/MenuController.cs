using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MenuController : MonoBehaviour {
    public GameObject MenuPanel, PlayerSelection, BikeSelection;

	// Use this for initialization
	void Start () {
        // menuProperty 0 opens player selection and 1 opens bike selection; any other value leaves
        // both hidden.
        PlayerSelection.SetActive(PlayerData.menuProperty == 0);
        BikeSelection.SetActive(PlayerData.menuProperty == 1);
    }

    // Update is called once per frame
    void Update () {
	}

}
