/*
 * Adds one to LapSystem.Lnum each time an object tagged "Player" enters this trigger, but only
 * while the game is neither won nor lost.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class detect_collision : MonoBehaviour
{

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "Player" && !GuiController.missionComplete && !GuiController.gameOver)
        {
            LapSystem.Lnum = LapSystem.Lnum + 1;
            Debug.Log("name" + col.transform.name);
        }
    }
}
