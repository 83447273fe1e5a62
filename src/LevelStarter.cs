/*
 * Start countdown: holds the Rigidbody on go kinematic while the counters tick down once per
 * second, then releases it and deactivates this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LevelStarter : MonoBehaviour
{
    public Text[] _Counters;
    public float timer;
    public GameObject go;
    // Use this for initialization
    IEnumerator Start()
    {
        go.GetComponent<Rigidbody>().isKinematic = true;
        foreach (Text o in _Counters)
        {
            o.text = timer.ToString();
        }
        while (timer > 0)
        {
            yield return new WaitForSeconds(1);
            timer -= 1;
            foreach (Text o in _Counters)
            {
                o.text = timer.ToString();
            }
        }
        go.GetComponent<Rigidbody>().isKinematic = false;
        // The lines after this still run, because the coroutine only stops at its next yield,
        // which never comes.
        gameObject.SetActive(false);
        Debug.Log("Game Restarting....");
    }


    // Update is called once per frame
    void Update()
    {

    }

  
}
