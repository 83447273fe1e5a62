/*
 * Broadcasts a power-up kind through a static event that CycleController listens to.
 */
using UnityEngine;

public enum CycleEnums
{
	boost,
	protect,
	brake,
}

public class CycleEvents  {

	public delegate void CycleDelegate(CycleEnums cycleEnums, MonoBehaviour behaviour);
	public static event CycleDelegate CycleToDO;
	public static void CallCycleEvent(CycleEnums cycleEnums, MonoBehaviour behaviour)
	{
		// Raising it with no subscriber throws NullReferenceException, since the event is then
		// null.
		CycleToDO(cycleEnums, behaviour);
	}
}
