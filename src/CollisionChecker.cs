/*
 * Turns the player's trigger contacts into game events: star, bird and NPCSpaceship tags go to the
 * GameController singleton, while a planet or sun becomes the OrbitMovement target and switches it
 * on. Start caches both references, so it must run before the first trigger.
 */
using UnityEngine;

public class CollisionChecker : MonoBehaviour {
	
	private GameController gameController;
	private OrbitMovement orbitMovement;
	private Collider currentCollider;
	
	private void Start() {
		gameController = GameController.GetInstance();
		orbitMovement = GetComponent<OrbitMovement>();
	}
	
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("star")) {
			gameController.CatchStar(other.gameObject);
		} else if(other.gameObject.CompareTag("planet") || other.gameObject.CompareTag("sun")) {
			currentCollider = other;
			orbitMovement.setPlanet(other.gameObject);
			orbitMovement.enabled = true;
		} else if(other.gameObject.CompareTag("bird")) {
			gameController.ProcessCollisionWithBird();
		} else if(other.gameObject.CompareTag("NPCSpaceship")) {
			gameController.addExtraTimeFromNPCSpaceship();
		}
	}
	
	private void OnTriggerExit(Collider other) {
		if(other.name.Equals("WorldBoundaries")) {
			GameObject closestPlanet = gameController.FindClosestPlanet(transform);
			orbitMovement.setPlanet(closestPlanet);
			orbitMovement.enabled = true;
		} else if(other.Equals(currentCollider)) {
			clearCollider();
		}
	}
	
	public void clearCollider() {
		currentCollider = null;
		orbitMovement.enabled = false;
	}
}
