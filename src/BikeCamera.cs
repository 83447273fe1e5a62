using UnityEngine;

public class BikeCamera : MonoBehaviour
{
	/// <summary>
	/// Seconds in the air this race; MissionComplete and Video pay 7 coins for each.
	/// </summary>
	public static float airTime;
}
