using UnityEngine;

public class SplashScene : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
				
		iPhoneUtils.PlayMovie("LOGO_INTRO.mp4", Color.black, iPhoneMovieControlMode.Hidden);
		
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
		
        // Loads build index 1 right after starting the intro movie.
        Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
