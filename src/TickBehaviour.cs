/*
 * Controls the tick enemy. Within triggerDistance of the player, it jumps at the player each
 * physics step. It orbits a planet while inside that planet's trigger, leaps to the planet named
 * by a jump spot, and moves back into orbit around the closest planet when it leaves the world
 * boundaries. Touching the player attaches it and starts GameController's bite timer, and from
 * then on triggers are ignored.
 */
using UnityEngine;

public class TickBehaviour : MonoBehaviour {
	
	/// <summary>
	/// Because the check is strictly less than, the default 0 means the distance chase never
	/// starts.
	/// </summary>
	public float triggerDistance = 0;
	private GameObject player;
	private GameController gameController;
	private Collider currentCollider;
	private OrbitMovement orbitMovement;
	
	private void Start () {
		gameController = GameController.GetInstance();	
		player = GameObject.FindGameObjectWithTag("Player");
		currentCollider = null;
		orbitMovement = gameObject.GetComponent<OrbitMovement>();
	}
	
	private void FixedUpdate () {
		float distanceToPlayer = Vector3.Distance(transform.position, player.transform.position);
		if(!gameController.IsTickBitingPlayer()) {
			if(distanceToPlayer < triggerDistance) {
				animation.CrossFade("tick_jump");		
				transform.LookAt(player.transform.position);				
				// A velocity change of 2 is added on every physics step within range, so speed
				// builds up while the player stays close.
				rigidbody.AddForce((player.transform.position - transform.position).normalized*2.0f, ForceMode.VelocityChange);	
			}
		}
	}
	
	public void FollowTarget(GameObject target) {
		transform.LookAt(target.transform.position);
		rigidbody.AddForce((target.transform.position - transform.position).normalized*2.0f, ForceMode.VelocityChange);	
	}
	
	public void BitePlayer() {
		animation.CrossFade("tick_bite");
		gameController.BitePlayer();
		orbitMovement.enabled = false;
		// Parented at the player's origin so it moves with the ship; GameController.Reset detaches
		// it again.
		transform.parent = player.transform;
		transform.localPosition = Vector3.zero;
		rigidbody.velocity = Vector3.zero;
	}
	
	private void OnTriggerEnter(Collider other) {
		if(gameController.IsTickBitingPlayer()) {
			return;
		}
		
		if(other.name.Equals("WorldBoundaries")) {
			return;
		}
		
		if(other.gameObject.CompareTag("Player")) {
			BitePlayer();
			return;
		}
		
		if(other.gameObject.CompareTag("jumpSpot")) {
			// Only objects tagged Tick follow jump spots.
			if(this.gameObject.CompareTag("Tick")) {
				JumpSpotBehaviour jumpSpotBehaviour = other.gameObject.GetComponent<JumpSpotBehaviour>();
				// An id missing from GameController's planet map throws here.
				GameObject targetPlanet = gameController.FindPlanetById(jumpSpotBehaviour.targetId);
				orbitMovement.enabled = false;
				FollowTarget(targetPlanet);
			}
				
			return;
		}
		
		if(other.gameObject.CompareTag("planet")) {
			// The planet's collider is remembered so that OnTriggerExit releases the orbit only
			// for this same planet.
			if(other != currentCollider) {
				currentCollider = other;
			}
			
			orbitMovement.setPlanet(other.gameObject);
			orbitMovement.enabled = true;		
			return;
		}
	}
	
	private void OnTriggerExit(Collider other) {
		if(gameController.IsTickBitingPlayer()) {
			return;
		}
	    // Leaving the world boundaries puts the tick into orbit around the nearest planet.
	    if(other.name.Equals("WorldBoundaries")) {
			GameObject closestPlanet = gameController.FindClosestPlanet(transform);
			orbitMovement.setPlanet(closestPlanet);
			orbitMovement.enabled = true;
		}
		else if(other.Equals(currentCollider)) {
			orbitMovement.enabled = false;
			currentCollider = null;
		}
	}
}
