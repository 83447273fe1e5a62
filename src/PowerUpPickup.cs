using UnityEngine;

/// <summary>
/// A power-up lying on the track. The rider riding into it raises its power-up through CycleEvents,
/// and the pickup is gone.
/// </summary>
public class PowerUpPickup : MonoBehaviour
{
	public CycleEnums powerUp;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			CycleEvents.CallCycleEvent(powerUp, this);
			gameObject.SetActive(false);
		}
	}
}
