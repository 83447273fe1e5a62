using UnityEngine;
using UnityEngine.UI;

public class LapSystem : MonoBehaviour {

    /// <summary>
    /// Laps count from 1. Lnum is static, so all instances share it.
    /// </summary>
    public int Lap = 1;
     int rand;

    public Text Lapcounter;
    public static int Lnum;
    // Use this for initialization
    void Start () {
    }
    void OnTriggerEnter(Collider col)
    {
       
    }
    // Update is called once per frame
    void Update () {
        
        }
    }
