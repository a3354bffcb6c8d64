/*
 * Carries its object round a planet: each physics step turns the offset from the planet by
 * angularSpeed × deltaTime degrees about y, and turns the object's facing by the same step. With
 * no planet, it stays put.
 */
using UnityEngine;

public class OrbitMovement : MonoBehaviour {
	public float angularSpeed = 90;
	private GameObject planet;
	
	public void setPlanet(GameObject planet) {
		this.planet = planet;
		if(rigidbody!=null) {
			rigidbody.velocity = Vector3.zero;
		}
	}
	
	public GameObject GetPlanet() {
		return planet;
	}
	
	private void FixedUpdate() {
		if(planet==null) {
			return;
		}
		Quaternion step = Quaternion.Euler(0, angularSpeed*Time.deltaTime, 0);
		transform.position = planet.transform.position + step*(transform.position - planet.transform.position);
		transform.rotation = step*transform.rotation;
	}
}
