/*
 * A lazily created singleton on a new object of its own; its speed multiplier starts at 1, and
 * nothing here changes it.
 */
using UnityEngine;

public class PowerupBehaviour : MonoBehaviour {
	
	private static PowerupBehaviour mInstance;
	
	public static PowerupBehaviour GetInstance() {
		if(mInstance==null) {
			mInstance = new GameObject("MyPowerupBehaviour").AddComponent<PowerupBehaviour>();
		}
		return mInstance;
	}
	
	private float speedBoosterMultiplier = 1;
	
	public float GetSpeedBoosterMultiplier() {
		return speedBoosterMultiplier;
	}
}
