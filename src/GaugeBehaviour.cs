using UnityEngine;

public class GaugeBehaviour : MonoBehaviour {

	public Texture2D[] gaugeTextures;
	
	public bool isBGM;

	SoundManager soundManager;

	// Use this for initialization
	void Start () {
		soundManager = SoundManager.GetInstance();
	}


	// Update is called once per frame
	void Update () {
		// The volume value is used directly as an index, so gaugeTextures needs an entry for every
		// volume level.
		renderer.material.mainTexture = gaugeTextures[isBGM ? soundManager.GetBGMGlobalVolume() : soundManager.GetSfxGlobalVolume()];
	}
	
	public void IncrementGauge(){
		
	}

}
