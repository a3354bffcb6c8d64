/*
 * Turns this object every frame to face the object tagged MainCamera.
 */
using UnityEngine;

public class SatelliteBehaviour : MonoBehaviour {

	private GameObject mCamera;
	
	private void Start () {
		mCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	private void Update () {
		transform.LookAt(mCamera.transform);
	}
}
