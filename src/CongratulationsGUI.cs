/*
 * Draws a stretched full-screen background and star overlay with immediate-mode GUI, and offers
 * two texture buttons: one reloads Scene1 and the other returns to MenuScene.
 */
using UnityEngine;

public class CongratulationsGUI : MonoBehaviour {
	public Texture2D background;
	public Texture2D stars;
	public Texture2D btnRestart;
	public Texture2D btnBackToMenu;

	SoundManager soundManager;

	// Use this for initialization
	void Start () {	
		soundManager = SoundManager.GetInstance();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnGUI () {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), stars, ScaleMode.StretchToFill);
		// Button rects are fixed pixel positions, so they stay put while the textures above
		// stretch with the screen.
		if (GUI.Button(new Rect(695, 175, 180, 135), btnRestart)) {
			Application.LoadLevel("Scene1");		
		}
		
		if (GUI.Button(new Rect(200, 500, 124, 126), btnBackToMenu)) {
			Application.LoadLevel("MenuScene");		
		}
	}
}
