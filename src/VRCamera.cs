/*
 * Holds isBike, one static flag shared by all scripts, not per instance.
 */
using UnityEngine;

public class VRCamera : MonoBehaviour
{
	public static bool isBike;
}
