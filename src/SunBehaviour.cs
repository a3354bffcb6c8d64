/*
 * Runs a repeating sun cycle timed by counter in seconds: idle for phase1Duration, then glowing
 * toward colorEnd for phase2Duration, then exploded for phase3Duration, and back to idle. On the
 * explosion it spawns the explosion prefab and asks GameController whether the player was orbiting
 * it. GameController.Reset calls Reset to restart the cycle.
 */
using UnityEngine;

public class SunBehaviour : MonoBehaviour {

	private const int STATE_IDLE = 0;
	private const int STATE_GLOWING = 1;
	private const int STATE_EXPLODED = 2;

	public float phase1Duration = 3.0f;
	public float phase2Duration = 3.0f;
	public float phase3Duration = 3.0f;
	public Color colorEnd;
	public Transform explosion;
	
	private Color colorStart;
	private float counter;
	private int state;
	private GameController gameController;
	
	private void Start () {
		colorStart = renderer.sharedMaterial.color;
		state = STATE_IDLE;
		gameController = GameController.GetInstance();
	} 

	private void Update () {
		switch(state) {
			case STATE_IDLE:
				if(counter>phase1Duration) {
					state = STATE_GLOWING;
					counter = 0;
				}
				break;
			case STATE_GLOWING:
				// The blend factor is the fraction of the glow phase gone by: 1.5 of 3 seconds
				// gives halfway between the two colours.
				renderer.material.color = Color.Lerp(colorStart, colorEnd, counter/phase2Duration);
				
				if(counter>phase2Duration) {
					renderer.sharedMaterial.color = Color.red;
					state = STATE_EXPLODED;
					counter = 0;
					
					Instantiate(explosion, transform.position, Quaternion.identity);
					gameController.ProcessSunExplosion();
				}
				break;
			case STATE_EXPLODED:
				if(counter > phase3Duration) {
					state = STATE_IDLE;
					counter = 0;
					renderer.sharedMaterial.color = colorStart;
				}
				break;
		}
		// The counter is advanced after the switch, so a transition sees the time up to the
		// previous frame. After a reset to 0, the current frame's delta is still added.
		counter += Time.deltaTime;			
	}
	
	public void Reset() {
	   state = STATE_IDLE;
	   counter = 0;
	   renderer.sharedMaterial.color = colorStart;
	}
	
}
