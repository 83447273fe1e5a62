/*
 * Serializable holder for an array of level position objects, set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class PositionHolder 
{

    [SerializeField]
    public GameObject[] levelPosition;
}
