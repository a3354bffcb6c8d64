/*
 * A lazily created singleton that survives scene loads and carries menu state: it forwards sound
 * settings to SoundManager, ranks saved scores as medals, and hands the next scene name to the
 * loading screen. LoadScene stores the name and loads the Loading scene, whose LoadingBehaviour
 * reads it back through GetSceneToLoad.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	
	private static MenuController mInstance;

	SoundManager soundManager;
	
	private string sceneToLoad;

	private bool isVideoPlayed;

	/// <summary>
	/// On first use a new GameObject is made with this component; its Awake then marks it to
	/// persist across scene loads.
	/// </summary>
	public static MenuController GetInstance(){
		// Create a MenuController if one doesn't exists yet
		if(mInstance == null){
		    mInstance = new GameObject("MyMenuController").AddComponent<MenuController>();
		}
		return mInstance;
	}
	
	public string GetSceneToLoad(){
		return sceneToLoad;
	}
	
	// Use this for initialization
	void Start () {
		soundManager = SoundManager.GetInstance();
    	
        isVideoPlayed = true;
    	
		SoundManager.GetInstance().StopBGM();
		SoundManager.GetInstance().PlayBGM(SoundSelection.bgmId,true);
	
	}

	void Awake () {
		isVideoPlayed = false;
    	
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// soundManager is assigned in Start, so these need Start to have run first.
	/// </summary>
	public bool IsSoundEnabled(){
		return soundManager.SoundEnabled;
	}
	
	public void EnableSound(bool soundEnabled){
		soundManager.SoundEnabled = soundEnabled;
	}
	
	public void clearData(){
		Debug.Log("Cleared all data");
		PlayerPrefs.DeleteAll();
	}
	
	/// <summary>
	/// Lower times rank higher: below limit 0 is gold (3), below limit 1 silver (2), below limit 2
	/// bronze (1); no score, or a time at or above limit 2, gives 0. With limits 30, 45, 60, a
	/// score of 40 gives 2.
	/// </summary>
	public int getNumberOfMedal(int world, int level){
		float score = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score", world, level));
		
		int medal = 0;
		if(score <= 0){
			medal = 0;
		}else if(score < Constants.LEVELS_TIME[world-1, level-1, 0]){
			medal = 3;
		}else if(score < Constants.LEVELS_TIME[world-1, level-1, 1]){
			medal = 2;
		}else if(score < Constants.LEVELS_TIME[world-1, level-1, 2]){
			medal = 1;
		}
		return medal;
	}



	public void LoadScene(string sceneName){	
		sceneToLoad = sceneName;
		Application.LoadLevel("Loading");
	}	
	
	/// <summary>
	/// Logs each loaded scene name and the time since startup to Flurry.
	/// </summary>
	void OnLevelWasLoaded ( int level  ){
		FlurryAndroid.logEvent(string.Format("MC - scene:{0} time:{1}", 
		 		Application.loadedLevelName, Time.time), false);

	}

	public void playVideoIntro(){
		iPhoneUtils.PlayMovie("LOGO_INTRO.mp4", Color.black, iPhoneMovieControlMode.CancelOnTouch);
	}

	void OnGUI(){
	}
	
}
