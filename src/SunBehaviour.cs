using UnityEngine;

public class SunBehaviour : MonoBehaviour {

	private const int STATE_0 = 0;
	private const int STATE_1 = 1;
	private const int STATE_2 = 2;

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
		state = STATE_0;
		gameController = GameController.GetInstance();
	} 

	private void Update () {
		switch(state) {
			case STATE_0:
				if(counter>phase1Duration) {
					state = STATE_1;
					counter = 0;
				}
				break;
			case STATE_1:
				renderer.material.color = Color.Lerp(colorStart, colorEnd, counter/phase2Duration);
				
				if(counter>phase2Duration) {
					renderer.sharedMaterial.color = Color.red;
					state = STATE_2;
					counter = 0;
					
					Instantiate(explosion, transform.position, Quaternion.identity);
					gameController.ProcessSunExplosion();
				}
				break;
			case STATE_2:
				if(counter > phase3Duration) {
					state = STATE_0;
					counter = 0;
					renderer.sharedMaterial.color = colorStart;
				}
				break;
		}
		counter += Time.deltaTime;			
	}
	
	public void Reset() {
	   state = STATE_0;
	   counter = 0;
	   renderer.sharedMaterial.color = colorStart;
	}
	
}
