/*
 * Holds HighJump, one static flag that outlives any instance or scene.
 */
using UnityEngine;

public class CheckHeight : MonoBehaviour
{
	public static bool HighJump;
}
