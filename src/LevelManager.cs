/*
 * Prepares a level when the scene starts: it enables this object's child for the current level,
 * places Bike at the matching StartPosition, hides the hideForVR objects in VR mode, and
 * optionally sends the AI bikes toward the level's target. Children, StartPosition, positionHolder
 * and target are all indexed by level minus one.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.AI;
using EasyRoads3D;
public class LevelManager : MonoBehaviour
{
    public Transform[] StartPosition;
    public GameObject Bike;
    public bool isTestMode;
    public int positionTest;

    public bool useAICycle;
    public GameObject[] AIObj;
    public PositionHolder[] positionHolder;
    public GameObject[] target;
 
    void Start()
    {
        isVr = PlayerData.Instance.getProperty(PlayerEnum.Mode) == 1;
        if (!isTestMode)
        {
            // Level 1 enables child 0 and uses StartPosition[0]; the child count and StartPosition
            // length must cover the highest stored level.
            transform.GetChild(GameStateManager._instance().getCurrentLevel() - 1).gameObject.SetActive(true);
            Bike.transform.rotation = StartPosition[GameStateManager._instance().getCurrentLevel()-1].rotation;
            Bike.transform.position = StartPosition[GameStateManager._instance().getCurrentLevel()-1].position;
        }
        else
        {
            // Test mode pairs child positionTest - 1 with StartPosition[positionTest - 1], as
            // normal play does, so positionTest must be at least 1.
            transform.GetChild(positionTest - 1).gameObject.SetActive(true);
            Bike.transform.rotation = StartPosition[positionTest - 1].rotation;
            Bike.transform.position = StartPosition[positionTest - 1].position;
        }


        if(isVr)
        {
            foreach (GameObject item in hideForVR)
            {
                item.SetActive(false);
            }

        }

        if (useAICycle)
        {
            // Each AIObj[i] takes its pose from levelPosition[i] of the current level's holder, so
            // that array needs at least AIObj.Length entries.
            for (var i = 0; i <= AIObj.Length - 1; i++)
            {
                AIObj[i].SetActive(true);
                AIObj[i].transform.position = positionHolder[GameStateManager._instance().getCurrentLevel() - 1].levelPosition[i].transform.localPosition;
                AIObj[i].transform.rotation = positionHolder[GameStateManager._instance().getCurrentLevel() - 1].levelPosition[i].transform.localRotation;
                // The agent is enabled before SetDestination, which needs an active agent placed
                // on a NavMesh.
                AIObj[i].GetComponent<NavMeshAgent>().enabled = true;
                AIObj[i].GetComponent<NavMeshAgent>().SetDestination(target[GameStateManager._instance().getCurrentLevel() - 1].transform.position);
            }
        }
    }


    public GameObject[] hideForVR;
    bool isVr;
}
