/*
 * Drives the player ship with physics in FixedUpdate. Keyboard, first-touch screen halves or
 * accelerometer tilt add torque to turn. A scalar shipSpeed is raised by thrust, lowered by
 * braking and multiplied by the power-up booster when force is applied along the ship's heading.
 * Nothing runs while GameController locks control. Animation and sound follow the same inputs
 * separately after each control step.
 */
using UnityEngine;

public class ShipMovement : MonoBehaviour {
	public float SHIP_ACCELERATION = 0.5f;
	public float SHIP_TOP_SPEED = 7.5f;
	public float SHIP_MINIMUM_SPEED = 2.5f;
	public bool turnWithAccelerometer = true;
	public float accelerometerSpeedMultiplier = 1.0f;
	public float accelerometerTolerance = 0.1f;

	private float shipSpeed;
	private SoundManager soundManager;
	private OrbitMovement orbitMovement;
	private PowerupBehaviour powerupInstance;
	private GameController mGameController;
	
	private void Start() {
		orbitMovement = GetComponent<OrbitMovement>();
		soundManager = SoundManager.GetInstance();
		rigidbody.drag = 1;
		rigidbody.angularDrag = 0.5f;
		powerupInstance = PowerupBehaviour.GetInstance();
		// The brake loop starts at reduced volume as soon as the ship exists.
		soundManager.SetSfxVolume(SoundManager.SHIP_SFX_BRAKE, 0.4f);
		soundManager.PlaySfxOnce(SoundManager.SHIP_SFX_BRAKE, true);
		mGameController = GameController.GetInstance();
	}

	private void FixedUpdate() {
		shipControl();
	}

	private void Update() {

	}
	
	private void OnGUI(){		
		if (!turnWithAccelerometer) {
			// Buttons are a tenth of the screen width but at least 60 pixels: a 480-wide screen
			// gives 60, and a 1280-wide screen gives 128.
			int size = Screen.width/10>60?Screen.width/10:60;
			if(GUI.Button(new Rect(0,Screen.height-size, size,size), "Left")) {
				turnShip(-1);
			}
			
			if(GUI.Button(new Rect(Screen.width-size,Screen.height-size, size,size), "Right")) {
				turnShip(1);
			}
		}
	}

	/// <summary>
	/// The heading comes from the y rotation, so 0 degrees pushes along +Z and 90 degrees along +X,
	/// with a strength of shipSpeed times the booster.
	/// </summary>
	private void addSpeedForce() {
		float directionX = Mathf.Sin(Mathf.Deg2Rad*rigidbody.transform.eulerAngles.y)*shipSpeed*powerupInstance.GetSpeedBoosterMultiplier();
		float directionZ = Mathf.Cos(Mathf.Deg2Rad*rigidbody.transform.eulerAngles.y)*shipSpeed*powerupInstance.GetSpeedBoosterMultiplier();	
		rigidbody.AddForce(directionX, 0, directionZ);
	}

	private void turnShip(float force) {
		rigidbody.AddTorque(0, force, 0);
	}

	public float GetShipSpeed() {
		return shipSpeed * powerupInstance.GetSpeedBoosterMultiplier();
	}

	private void shipControl() {
		if (!mGameController.shouldLockControl()) {
			if (turnWithAccelerometer && !mGameController.shouldLockAccelerometer()) {
				// The sign of acceleration.x decides whether y is negated. Tilt is then moved
				// toward zero by the tolerance and dropped if smaller than the tolerance. With
				// multiplier 1 and tolerance 0.1, a tilt of 0.15 becomes 0.05, which is then
				// zeroed, while 0.4 becomes 0.3.
				float tilt = accelerometerSpeedMultiplier * (Input.acceleration.x > 0 ? Input.acceleration.y : -Input.acceleration.y);
				if (tilt != 0) {
					tilt += (tilt > 0 ? -accelerometerTolerance : accelerometerTolerance);
					tilt = Mathf.Abs(tilt) < Mathf.Abs(accelerometerTolerance) ? 0 : tilt;
					turnShip(tilt);
				}
			}
			// Only the first touch counts: the right half of the screen thrusts and the left half
			// brakes. Thrust is checked first, so it overrides arrow-key turning in the same step.
			if(Input.GetKey(KeyCode.UpArrow) || (Input.touchCount>0 && Input.GetTouch(0).position.x>Screen.width/2)) {
				shipSpeed += SHIP_ACCELERATION;
				if(shipSpeed>SHIP_TOP_SPEED) {
					shipSpeed = SHIP_TOP_SPEED;
				}
				addSpeedForce();
			}
			else if(Input.GetKey(KeyCode.LeftArrow)) {
				turnShip(-1 * accelerometerSpeedMultiplier);
			}
			else if(Input.GetKey(KeyCode.RightArrow)) {
				turnShip(1 * accelerometerSpeedMultiplier);
			}
			else if(Input.GetKey(KeyCode.DownArrow) || (Input.touchCount>0 && Input.GetTouch(0).position.x<Screen.width/2)) {
				if(shipSpeed>SHIP_MINIMUM_SPEED) {
					// Braking lowers speed by a fifth of the acceleration per step (0.1 with the
					// defaults), never below the minimum, and pushes only while the actual
					// velocity is under the minimum.
					shipSpeed -= SHIP_ACCELERATION/5;
					if(shipSpeed<SHIP_MINIMUM_SPEED) {
						shipSpeed = SHIP_MINIMUM_SPEED;
					}
				}
				if(rigidbody.velocity.magnitude<SHIP_MINIMUM_SPEED) {
					addSpeedForce();
				}
			}
			else if(!orbitMovement.enabled) {
				addSpeedForce();
			}
			shipAnimation();
		}
	}
	
	private void shipAnimation() {
		// Sounds are swapped so only one of thrust, idle or brake is playing after a state change;
		// the break animation is started only if not already playing and speed is positive.
		if(Input.GetKey(KeyCode.UpArrow) || (Input.touchCount>0 && Input.GetTouch(0).position.x>Screen.width/2)) {
			if(!animation.IsPlaying("thrust")) {
				animation.CrossFade("thrust");
			}
			soundManager.StopSfx(SoundManager.SHIP_SFX_BRAKE);
			soundManager.StopSfx(SoundManager.SHIP_SFX_IDLE);
			soundManager.PlaySfxOnce(SoundManager.SHIP_SFX_THRUST, false);
		}
		else if(Input.GetKeyUp(KeyCode.UpArrow)) {
			soundManager.StopSfx(SoundManager.SHIP_SFX_THRUST);
			soundManager.StopSfx(SoundManager.SHIP_SFX_IDLE);
			soundManager.PlaySfxOnce(SoundManager.SHIP_SFX_BRAKE, false);				
		}
		else if(Input.GetKey(KeyCode.DownArrow) || (Input.touchCount>0 && Input.GetTouch(0).position.x<Screen.width/2)) {
			if(!animation.IsPlaying("break") && shipSpeed>0) {
				animation.CrossFade("break");		
				soundManager.StopSfx(SoundManager.SHIP_SFX_BRAKE);
				soundManager.StopSfx(SoundManager.SHIP_SFX_THRUST);
				soundManager.PlaySfxOnce(SoundManager.SHIP_SFX_IDLE, false);					
			}
		}
		else if(Input.GetKeyUp(KeyCode.DownArrow) || (Input.touchCount==0 && !mGameController.shouldLockControl())) {
			animation.CrossFade("idle");
			soundManager.StopSfx(SoundManager.SHIP_SFX_THRUST);
			soundManager.StopSfx(SoundManager.SHIP_SFX_IDLE);
			soundManager.PlaySfxOnce(SoundManager.SHIP_SFX_BRAKE, false);				
		}
	}	 
	
}
