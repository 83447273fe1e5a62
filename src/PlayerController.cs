/*
 * Drives the rider during play: picks the normal or VR camera from the stored mode, switches
 * surface sounds as the terrain texture underneath changes, and reports finishing or crashing
 * through GameEvents.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
    public Animator _PlayerAnimator;
    [SerializeField]
    CycleController.CycleController cc;
    int lastIndex;
    bool isGameOver;
    bool isVR;
    public GameObject NormalCamera;
    public GameObject vrCamera;
	// Use this for initialization
	void Start () {
        isVR = PlayerData.Instance.getProperty(PlayerEnum.Mode) == 1;
       if(isVR){
           VRCamera.isBike = true;
           NormalCamera.SetActive(false);
           vrCamera.SetActive(true);
       }else{
           NormalCamera.SetActive(true);
           vrCamera.SetActive(false);

       }
        // -1 makes the first Update see a change and start a surface sound.
        lastIndex = -1;
	}
	
	// Update is called once per frame
	void Update () {

        // After a crash no surface sound starts, since those call Stop and would cut off the crash
        // sound.
        if (isGameOver)
            return;
        int mainTextureIndex = TerrainSurface.GetMainTexture(transform.position);
        if (lastIndex != mainTextureIndex)
        {
            lastIndex = mainTextureIndex;
            // Texture 1 plays the looping grass clip; every other index plays dirt.
            if (mainTextureIndex == 1)
            {
                SoundManager._instent.playGrassSound();
            }
            else
            {
                SoundManager._instent.playDirtSound();
            }
        }





	}
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Finish"))
        {
            Debug.Log("Finished");
            // Disabling the finish trigger keeps it from reporting LevelComplete a second time.
            other.enabled = false;
            GameEvents.SendMessage(GameState.LevelComplete, this);

        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // isGameOver is set by the first crash, so a further hit starts no second one.
        if (collision.collider.gameObject.CompareTag("Stone") && !isGameOver)
        {
            cc.playCrashAnimation();
            StartCoroutine(waitForCrashAnim());
        }
    }


    IEnumerator waitForCrashAnim()
    {
        isGameOver = true;

        SoundManager._instent.PlayCrachSound();
        
        // GameOver is sent three seconds after the crash, and only then is the body frozen.
        yield return new WaitForSeconds(3);
        GameEvents.SendMessage(GameState.GameOver, this);
        GetComponent<Rigidbody>().isKinematic = true;
    }
}
