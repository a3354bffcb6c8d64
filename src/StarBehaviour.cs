/*
 * Turns a collectible star to face the camera. Activate and Deactivate switch the star between the
 * collected and waiting looks. GameController checks IsActivated so that each star lowers the live
 * count once. Activation plays one of two collect sounds, the happy animation and a 3-second fade
 * to invisible, and Deactivate restores the idle look.
 */
using UnityEngine;

public class StarBehaviour : MonoBehaviour {

	private bool mActivated;
	private SoundManager mSoundManager;
	private Shader mSelfIllumShader;
	private Shader mTransparentShader;
	private GameObject mCamera;
	
	private void Start () {
		mActivated = false;
		mSoundManager = SoundManager.GetInstance();
		mSelfIllumShader = Shader.Find ("Self-Illumin/Diffuse");
		mTransparentShader = Shader.Find ("Transparent/Diffuse");
		mCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	private void Update () {
		if (mCamera != null) {
      		transform.LookAt(mCamera.transform);
		}
	}

	public bool IsActivated() {
		return mActivated;
	}

	public void Activate() {
		mActivated = true;
		// Random.value falls in 0 to 1, so each sound is picked about half the time.
		int randomIndex = Random.value <= 0.5 ? SoundManager.SFX_COLLECT_ITEM1 : SoundManager.SFX_COLLECT_ITEM2;
		mSoundManager.PlaySfxOneShot(randomIndex);
		animation.CrossFade("starHappy");
		GetComponentInChildren<Renderer>().material.shader = mTransparentShader;
		iTween.FadeTo (this.gameObject, 0, 3);
	}
	
	public void Deactivate() {
		mActivated = false;
		animation.CrossFade("starIdle");
		// The shader is set to transparent for the iTween fade call and then back to
		// self-illuminated.
		GetComponentInChildren<Renderer>().material.shader = mTransparentShader;
		iTween.FadeFrom (this.gameObject, 1, 0);
		GetComponentInChildren<Renderer>().material.shader = mSelfIllumShader;
	}
	
}
