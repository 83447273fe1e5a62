/*
 * Rejects every raycast point, so clicks pass through this graphic.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        return false;
    }
}
