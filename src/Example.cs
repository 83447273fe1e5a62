using UnityEngine;

public class Example : MonoBehaviour
{
	/// <summary>
	/// Extra pedalling speed that PlayerAnimator1 adds each step.
	/// </summary>
	public static float speedSwap;
}
