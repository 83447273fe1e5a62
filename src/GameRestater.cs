/*
 * Counts timer down in whole seconds and writes each value to every counter Text, then reloads the
 * active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class GameRestater : MonoBehaviour
{
   public Text[] _Counters;
    public float timer;
    // Use this for initialization
    IEnumerator Start()
    {
        foreach(Text o in _Counters)
        {
            o.text = timer.ToString();
        }
        // With timer 3 the texts show 3, 2, 1, 0 over three seconds; a timer of zero or less
        // reloads at once.
        while (timer >0)
        {
            yield return new WaitForSeconds(1);
            timer-=1;
            foreach (Text o in _Counters)
            {
                o.text = timer.ToString();
            }
        }

        Debug.Log("Game Restarting....");
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
