/*
 * Holds the state of the level being played and decides when it is won, lost or restarted. A
 * single instance is made on first request and kept across scene loads, and the other behaviours
 * call into it. When a level scene loads, OnLevelWasLoaded calls LoadLevel, which scans tagged
 * objects to count stars, record the player's start pose and index planets by id. Each frame,
 * Update runs the start countdown, then the level timer, the tick-bite timer and the time-limit
 * check. Static MenuIngamePopup flags are set here to show or hide the pause, retry and victory
 * popups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	/// <summary>
	/// When set, getCurrentWorld and getCurrentLevel report 1 instead of 0, and Update keeps
	/// retrying LoadLevel until stars are found.
	/// </summary>
	public static bool DEBUG_MODE = false;
	/// <summary>
	/// Enables the V key in Update, which wins the level at once.
	/// </summary>
	public static bool CHEAT_MODE = true;
	
	private static GameController mInstance;
	
	/// <summary>
	/// mInstance is assigned only here, so a controller is made on the first call; Awake then keeps
	/// it alive across scene loads.
	/// </summary>
	public static GameController GetInstance() {
		if(mInstance==null) {
			mInstance = new GameObject("MyGameController").AddComponent<GameController>();
		}
		return mInstance;
	}

	private SoundManager soundManager = null;
	
	/// <summary>
	/// World and level are 1-based where they index Constants.LEVELS_TIME (currentWorld-1,
	/// currentLevel-1); 0 means none chosen.
	/// </summary>
	private int currentWorld;
	private int currentLevel;
	private int numberOfStars;
	private int liveStars;
	/// <summary>
	/// Counts down with every star catch; at zero currentTrack goes up by one and this refills to
	/// numberOfStars.
	/// </summary>
	private int nextTrackCounter;
	private int currentTrack;
	private float levelTime;
	private Dictionary<string, GameObject> planetMap;
	private GameObject player;
	private GameObject tick;
	private Vector3 playerStartPosition;
	private Quaternion playerStartRotation;
	/// <summary>
	/// Seconds left before a bite resets the level, lowered by Time.deltaTime in Update.
	/// </summary>
	private float tickCounter;
	private bool tickBitingPlayer;
	private bool _isPaused;
	private bool _winLevel;
	private bool _gameover;
	private bool _isIngame;
	private bool _countDown;
	private float _countDownTimer;
	private Rect pauseButtonRect;	
	private bool _isExtraChallenges;
	private bool _cameFromRecords;
	
	public bool isShowRetryScreen() {
		return _gameover;
	}

	public bool isShowVictoryScreen() {
		return _winLevel;
	}

	public bool isCountDownActive() {
		return _countDown;
	}

	public int getCountDownTimer() {
		// The cast truncates, so 2.7 seconds left reads as 2; the HUD adds 1 for display.
		return (int)_countDownTimer;
	}
	
	public int getCurrentLevel() {
		if(DEBUG_MODE && currentLevel == 0) {
			return 1;
		}
		return currentLevel;
	}
	
	public int getCurrentWorld() {
		if(DEBUG_MODE && currentWorld == 0) {
			return 1;
		}		
		return currentWorld;
	}
	
	/// <summary>
	/// A time scale of 0 stops deltaTime-based timers, but Update still runs, so P or Escape can
	/// unpause.
	/// </summary>
	public void setPauseGame(bool paused) {
		_isPaused = paused;
		MenuIngamePopup.showPauseMenu = _isPaused;
		Time.timeScale = _isPaused ? 0 : 1;
		
		if(_isPaused) {
			soundManager.StopAllSfx();
		}		
	}
	
	public bool isPaused() {
		return _isPaused;
	}
	
	/// <summary>
	/// Extra-challenge mode and coming from records exclude each other: turning one on clears the
	/// other, while turning one off leaves the other as it is.
	/// </summary>
	public void setExtraChallenge(bool isExtraChallenge) {
		_isExtraChallenges = isExtraChallenge;
		if(_isExtraChallenges) {
			_cameFromRecords = false;
		}
	}
	
	public bool isExtraChallenge() {
		return _isExtraChallenges;
	}
	
	public void setCameFromRecords(bool cameFromRecords) {
		_cameFromRecords = cameFromRecords;
		if(_cameFromRecords) {
			_isExtraChallenges = false;
		}
	}
	
	public bool cameFromRecords() {
		return _cameFromRecords;
	}
	
	/// <summary>
	/// Must run after the level scene is loaded, because everything it finds comes from tagged
	/// scene objects. Outside debug mode a missing Player object makes the transform access throw.
	/// </summary>
	private void LoadLevel() {	
		// Returning here leaves numberOfStars at 0, so Update calls this again every frame until a
		// Player appears.
		if(DEBUG_MODE && GameObject.FindGameObjectWithTag("Player") == null) {
			return;
		}
		
		// A world or level outside the configured range switches to extra-challenge mode, where
		// any finish wins and no medal is given.
		if(currentLevel<0 || currentLevel>Constants.MAX_LEVEL_PER_WORLD || currentWorld<0 || currentWorld>Constants.MAX_WORLD) {
			setExtraChallenge(true);
		}
		
		GameObject[] stars = GameObject.FindGameObjectsWithTag("star");
		numberOfStars = liveStars = stars.Length;
		currentTrack = 0;
		nextTrackCounter = numberOfStars;
		levelTime = 0;		
		player = GameObject.FindGameObjectWithTag("Player");
		playerStartPosition = player.transform.position;
		playerStartRotation = player.transform.rotation;
		tick = GameObject.FindGameObjectWithTag("Tick");
		planetMap = new Dictionary<string, GameObject>();
		GameObject[] planets = GameObject.FindGameObjectsWithTag("planet");
		foreach(GameObject planet in planets) {
			PlanetBehaviour planetComponent = planet.GetComponent<PlanetBehaviour>();
			// Planets with a null or empty id are left out of the map; for a duplicate id, the
			// first planet found is kept.
			if (planetComponent.id != null && !planetComponent.id.Equals(string.Empty) && !planetMap.ContainsKey(planetComponent.id)) {
                planetMap.Add(planetComponent.id, planet);
            }
		}

		tickBitingPlayer = false;
		_winLevel = false;
		_gameover = false;
		_countDown = true;
		_isIngame = true;
		_countDownTimer = Constants.INITIAL_COUNT_DOWN_TIME;
		MenuIngamePopup.showTryAgainScreen = false;
		MenuIngamePopup.showPauseMenu = false;
		MenuIngamePopup.showVictoryScreen = false;
	}
	
	private void Awake() {
		// Keeps this component, and with it the level state, alive when MenuController loads
		// another scene.
		DontDestroyOnLoad(this);		
	}

	private void Start () {
		soundManager = SoundManager.GetInstance();
		// A 50x50 button centred at the top of the screen, sized once from the screen width at
		// start.
		pauseButtonRect = new Rect(Screen.width/2-25, 20, 50, 50);
	}
	
	private void FixedUpdate() {

	}

	private void Update () {

		// Covers debug play where the level scene is opened directly and OnLevelWasLoaded never
		// ran LoadLevel.
		if(DEBUG_MODE && numberOfStars == 0) {
			LoadLevel();
		}
		
		if(Input.GetKeyDown(KeyCode.P)) {	
			setPauseGame(!_isPaused);
		}
		else if(Input.GetKeyDown(KeyCode.Escape)) {	
			setPauseGame(!_isPaused);
		}
		else if(Input.GetKeyDown(KeyCode.V) && CHEAT_MODE) {	
			liveStars = 0;
			wonLevel();
		}
			
		// The level clock runs only after the countdown ends and until the level is won or lost.
		// The countdown is clamped to 0 when it ends.
		if(!_countDown && !_gameover && !_winLevel) {
			levelTime+=Time.deltaTime;
		} else if (_countDown) {
			_countDownTimer-=Time.deltaTime;
			if(_countDownTimer <= 0) {
				_countDownTimer = 0;
				_countDown = false;
			}			
		}
		
		// When a bite lasts until tickCounter drops below 0, the whole level restarts through
		// Reset.
		if(tickBitingPlayer && !_winLevel) {
			tickCounter-=Time.deltaTime;
			if(tickCounter<0) {
				Reset();
				tickBitingPlayer = false;
			}
		}
		
		// Runs every frame, but lostLevel clears _isIngame, so the time-limit loss fires once.
		EndLevelTime();
	}
	
	 private void OnGUI()
	 {
	     // The pause button is drawn only during active play, not over a popup.
	     if(!_isPaused && !_winLevel && !_gameover && _isIngame) {
	         if(GUI.Button(pauseButtonRect, "||")) {
	             setPauseGame(true);
	         }
	     }
	 }
	
	/// <summary>
	/// A star that is already activated does not lower liveStars again, but it still advances the
	/// track counter. For example, with 3 stars, three catches take nextTrackCounter from 3 to 0,
	/// which moves currentTrack to 1 and refills the counter to 3.
	/// </summary>
	public void CatchStar(GameObject star) {
		if(liveStars>=0) {
			StarBehaviour starBehaviour = star.GetComponent<StarBehaviour>();
			if(!starBehaviour.IsActivated()) {
				starBehaviour.Activate();
				liveStars--;
			}
			nextTrackCounter--;
			if(nextTrackCounter==0) {			
				currentTrack++;
				nextTrackCounter = numberOfStars;
			}
			if(liveStars==0 && !_winLevel) {
				// Finishing at or under the bronze time wins. Finishing slower counts as a loss,
				// unless the level is an extra challenge.
				if(GetLevelTime() <= Util.getBronzeTime(currentWorld, currentLevel) || _isExtraChallenges) {
					wonLevel();
				} else {
					lostLevel();
					MenuIngamePopup.showTryAgainScreen = true;
				}				
			}
		}
	}
	
	public void wonLevel() {
		// The best time is stored under the scene name plus "-score". PlayerPrefs.GetFloat returns
		// 0 for a missing key, so 0 means no record yet. For example, a stored 42.5 and a current
		// 40.0 save 40.0, while a stored 0 saves the current time.
		float previousBestTime = PlayerPrefs.GetFloat(MenuController.GetInstance().GetSceneToLoad()+"-score");
		previousBestTime = previousBestTime == 0 ? GetLevelTime() : Mathf.Min(previousBestTime, GetLevelTime());
		PlayerPrefs.SetFloat(MenuController.GetInstance().GetSceneToLoad()+"-score", previousBestTime);
		PlayerPrefs.Save();
		_winLevel = true;
		_isIngame = false;
		MenuIngamePopup.showVictoryScreen = true;
		
		soundManager.StopAllSfx();		
	}

	public void lostLevel() {
		_gameover = true;
		_isIngame = false;
		soundManager.StopAllSfx();
	}
	
	/// <summary>
	/// The time must be strictly below each threshold, giving 3 for gold, 2 for silver, 1 for
	/// bronze and 0 otherwise. CatchStar wins with a time equal to the bronze time, and that time
	/// earns 0 here.
	/// </summary>
	public int calculateMedal() {
		int medal = 0;
		if(_isExtraChallenges) {
			return medal;
		}
		
		if(GetLevelTime() < Util.getGoldTime(currentWorld, currentLevel)) {
			medal = 3;
		} else if(GetLevelTime() < Util.getSilverTime(currentWorld, currentLevel)) {
			medal = 2;
		} else if(GetLevelTime() < Util.getBronzeTime(currentWorld, currentLevel)) {
			medal = 1;
		} else {
			Debug.Log("[nordadex] gameOver? - your time:"+GetLevelTime());
		}
		return medal;
	}

	public void BitePlayer() {
		tickBitingPlayer = true;
		// Counted in seconds by Update, so the bite ends the level 150 seconds from now unless a
		// bird removes the tick first.
		tickCounter = 150;
	}

	public bool IsTickBitingPlayer() {
		return tickBitingPlayer;
	}
	
	/// <summary>
	/// Hitting a bird while bitten destroys the tick and frees the player; without a bite, the hit
	/// restarts the level.
	/// </summary>
	public void ProcessCollisionWithBird() {
		if(tickBitingPlayer) {
			tickBitingPlayer = false;
			Destroy(tick);
		} else {
			Reset();
		}
	}
	
	public void ProcessSunExplosion() {
		OrbitMovement orbitMovement = player.GetComponent<OrbitMovement>();
		GameObject currentPlanet = orbitMovement.GetPlanet();
		// The explosion loses the level only while the player is orbiting a sun-tagged body and
		// the victory screen is not up.
		if(	currentPlanet != null && 
			currentPlanet.tag.Equals("sun") && 
			orbitMovement.enabled && 
			!MenuIngamePopup.showVictoryScreen
			) {				
				lostLevel();
				MenuIngamePopup.showTryAgainScreen = true;
		}		
	}
	
	/// <summary>
	/// The time limit is the third entry of the level's row in LEVELS_TIME plus END_LEVEL_TIME.
	/// Past that limit, only a log line is written for END_LEVEL_TIME_ACCELERATION_SONG more
	/// seconds; beyond that, the level is lost. The range check keeps the array index valid.
	/// </summary>
	public void EndLevelTime() {			
		if(	_isIngame && currentWorld>0 && currentWorld<=Constants.MAX_WORLD &&
			currentLevel>0 && currentLevel<=Constants.MAX_LEVEL_PER_WORLD) {
			if(GetLevelTime() > Constants.LEVELS_TIME[currentWorld-1, currentLevel-1, 2]+Constants.END_LEVEL_TIME && 
				GetLevelTime() <= Constants.LEVELS_TIME[currentWorld-1, currentLevel-1, 2]+Constants.END_LEVEL_TIME+Constants.END_LEVEL_TIME_ACCELERATION_SONG) {
				Debug.Log("[nordadex] acelerar musica");
			} else if(GetLevelTime() > Constants.LEVELS_TIME[currentWorld-1, currentLevel-1, 2]+Constants.END_LEVEL_TIME+Constants.END_LEVEL_TIME_ACCELERATION_SONG) {
				Debug.Log("[nordadex] game over");
				lostLevel();
				MenuIngamePopup.showTryAgainScreen = true;
			}
		}
	}
	
	public int GetNumberOfStars() {
		return numberOfStars;
	}
	
	public int GetNumberOfLiveStars() {
		return liveStars;
	}
	
	public float GetLevelTime() {
		return levelTime;
	}
	
	/// <summary>
	/// Compares squared distances, which keeps the same order without square roots. On a tie the
	/// first planet found wins, and with no planets the method returns null.
	/// </summary>
	public GameObject FindClosestPlanet(Transform currentTransform) {
        GameObject[] planets = GameObject.FindGameObjectsWithTag("planet");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = currentTransform.position;
		for(int i = 0; i<planets.Length; i++) {
            Vector3 diff = (planets[i].transform.position - position);
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance) {
                closest = planets[i];
                distance = curDistance;
            }
		}
        return closest;
    }
	
	public GameObject FindPlanetById(string id) {
        // The dictionary indexer throws for an id that is not in the map, and planetMap is null
        // until LoadLevel has run.
        return planetMap[id];
    }
	
	/// <summary>
	/// Restarts the level in place without reloading the scene. It reactivates every star, clears
	/// the timer, resets each sun's cycle, puts the player back at its recorded start pose with no
	/// velocity, and starts the countdown again.
	/// </summary>
	public void Reset() {
		Debug.Log("Reset");
		GameObject[] stars = GameObject.FindGameObjectsWithTag("star");
		foreach(GameObject star in stars) {
			StarBehaviour starBehaviour= star.GetComponent<StarBehaviour>();
			starBehaviour.Deactivate();
		}
		numberOfStars = liveStars = stars.Length;
		currentTrack = 0;
		nextTrackCounter = numberOfStars;
		levelTime = 0;
		
		tickBitingPlayer = false;
		if(tick!=null) {
			// Undoes the parenting done when the tick bites, so the tick no longer moves with the
			// player.
			tick.transform.parent = null;
		}
		GameObject[] suns = GameObject.FindGameObjectsWithTag("sun");
		foreach(GameObject sun in suns) {
			SunBehaviour sunBehaviour = sun.GetComponent<SunBehaviour>();
			sunBehaviour.Reset();
		}
		CollisionChecker collisionChecker = player.GetComponent<CollisionChecker>();
		collisionChecker.clearCollider();
		player.transform.position = playerStartPosition;
		player.transform.rotation = playerStartRotation;
		player.rigidbody.velocity = Vector3.zero;
		player.rigidbody.angularVelocity = Vector3.zero;
		player.animation.CrossFade("thrust");
		_gameover = false;
		_winLevel = false;
		_countDown = true;
		_isIngame = true;
		_countDownTimer = Constants.INITIAL_COUNT_DOWN_TIME;
	}
	
	public void PlayLevel(string world, string level) {
		if(DEBUG_MODE) {
			if(currentWorld == 0) {
				currentWorld++;
			}
			if(currentLevel == 0) {
				currentLevel++;
			}			
		}
		// TryParse writes 0 when parsing fails.
		Int32.TryParse(world, out currentWorld);
		Int32.TryParse(level, out currentLevel);
		// Pads single digits, so "2" and "5" load "World02-Level05"; a value of 10 or more is not
		// padded.
		MenuController.GetInstance().LoadScene("World"+(currentWorld<10?"0":string.Empty)+currentWorld+"-Level"+(currentLevel<10?"0":string.Empty)+currentLevel);
	}

	/// <summary>
	/// Inside a world this loads the next level, for example World01-Level04 after level 3. At a
	/// world's last level, it moves to the next world with level 0, so the following call goes to
	/// level 1. After the last world, it loads the closing cut scene.
	/// </summary>
	public void PlayNextLevel() {
		if(currentLevel<Constants.MAX_LEVEL_PER_WORLD) {
			++currentLevel;
			MenuController.GetInstance().LoadScene(String.Format("World{0:D2}-Level{1:D2}", currentWorld, currentLevel));		
		} else if(currentWorld<Constants.MAX_WORLD) {
			++currentWorld;
			currentLevel = 0;
			// Only the move into world 2 loads a scene here.
			if(currentWorld==2) {
				MenuController.GetInstance().LoadScene("CutScene2-1");
			}
		} else {
			MenuController.GetInstance().LoadScene("CutScene3-1");
		}
	}
	
	public bool shouldLockControl() {
		return _gameover || _winLevel || _countDown;
	}
	
	public bool shouldLockAccelerometer() {
		// Accelerometer steering is locked only on world 1, level 1, and only outside debug mode.
		return currentWorld==1 && currentLevel==1 && !DEBUG_MODE;
	}
	
	private void OnLevelWasLoaded(int level) {
		print (string.Format("[nordadex] GC - scene:{0} time:{1}", level, Time.time));
		// Only scenes with build index 21 or higher are set up as playable levels.
		if(level>=21) {
			FlurryAndroid.logEvent(string.Format("GC - level:{0} - time:{1}", Application.loadedLevelName, Time.time), false);
			LoadLevel();
		}
		MenuIngamePopup.showTryAgainScreen = false;
		// Every scene load unpauses, which also restores Time.timeScale to 1.
		setPauseGame(false);
		MenuIngamePopup.showVictoryScreen = false;
	}
	
	public void addExtraTimeFromNPCSpaceship() {
		// Takes 5 seconds off the clock, never going below zero: 3.2 becomes 0, and 12.0 becomes
		// 7.0.
		levelTime -= 5;			
		if(levelTime<0) {
			levelTime = 0;
		}	
	}
}
