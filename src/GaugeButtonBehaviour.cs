/*
 * On a left-click release whose ray hits this object's collider within 1000 units, steps the music
 * or sound-effect volume in SoundManager up or down by one.
 */
using UnityEngine;

public class GaugeButtonBehaviour : MonoBehaviour {
	public bool increaseValue;

	public bool isBGM;
	SoundManager soundManager;

	// Use this for initialization
	void Start () {
		soundManager = SoundManager.GetInstance();
	}

	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (collider.Raycast(ray, out hit, 1000)) {
			
				// The step is +1 when increaseValue is set and -1 otherwise; isBGM chooses which
				// volume changes.
				int increaseValueFlag = increaseValue ? 1 : -1;
				if(isBGM){
					soundManager.SetBGMVolume(soundManager.GetBGMGlobalVolume() + increaseValueFlag);
				}else{
					soundManager.SetSfxVolume(soundManager.GetSfxGlobalVolume() + increaseValueFlag);
				}
				
            }
		}
	}
}
