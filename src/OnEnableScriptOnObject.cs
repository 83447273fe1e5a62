/*
 * Mirrors this object's enabled state onto ThisObj, activating and deactivating it together.
 */
using UnityEngine;

public class OnEnableScriptOnObject : MonoBehaviour
{
    public GameObject ThisObj;

    void OnEnable()
    {
        ThisObj.SetActive(true);
    }
    void OnDisable()
    {
        ThisObj.SetActive(false);
    }

}
