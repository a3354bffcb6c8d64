/*
 * Draws the full-screen in-game overlays with immediate-mode GUI: a try-again screen, a victory
 * screen and a pause menu. OnGUI draws at most one of them, chosen by three static flags that
 * other code sets. Their buttons call back into the GameController singleton to reset, unpause,
 * advance or leave the level. Start computes scale factors against a 1024x768 layout once, and the
 * draw methods size and place their rects from them. Button sizes shrink on smaller screens but
 * never grow on larger ones.
 */
using UnityEngine;

public class MenuIngamePopup : MonoBehaviour
{
	public Texture backMenuVictoryTexture;
	public Texture backgroundTryAgainTexture;
	public Texture backgroundPauseTexture;
	public Texture2D buttonNextTexture;
	public Texture2D buttonNextSelectedTexture;
	public Texture2D starTextureGold;
	public Texture2D starTextureSilver;
	public Texture2D starTextureBronze;
	public GameObject buttonNextGameObject;
	
	private MenuSelection button;
	private SepiaToneEffect pauseFilter;
	public GUIStyle buttonStyle, buttonFlippedStyle,textStyle, textBigStyle;
	/// <summary>
	/// These flags are static, so they are shared by every instance and set from outside. When
	/// several are set, try-again wins over victory, and victory wins over pause.
	/// </summary>
	public static bool showTryAgainScreen = false;
	public static bool showVictoryScreen;
	public static bool showPauseMenu;
	
	private GameController gameController;
	private float xAspectRatio, yAspectRatio;
	private float buttonWidth, buttonHeight;
	private Rect tryAgainMainTextRect;
	private Rect tryAgainRecordTextRect;
	private Rect victoryYourRecordRect;
	private Rect victoryRecordRect;
	
	void Start() 
	{
		button = new MenuSelection();
		button.nextScene = string.Empty;
		button.selectedTexture = buttonNextSelectedTexture;
		button.normalTexture = buttonNextTexture;
		pauseFilter = Camera.main.GetComponent<SepiaToneEffect>();
		pauseFilter.enabled = false;
		gameController = GameController.GetInstance();
		// These are ratios to the 1024x768 reference layout; on a 960x640 screen x is 0.9375 and y
		// is about 0.833.
		xAspectRatio = (float)Screen.width / Constants.DEFAULT_IPAD_SCREEN_WIDTH;
		yAspectRatio = (float)Screen.height / Constants.DEFAULT_IPAD_SCREEN_HEIGHT;
		// Buttons are scaled down on smaller screens but stay at 270x126 on larger ones; at
		// 960x640 they become about 253x105.
		buttonWidth = xAspectRatio >= 1 ? Constants.IGM_BUTTON_WIDTH : Constants.IGM_BUTTON_WIDTH * xAspectRatio;
		buttonHeight = yAspectRatio >= 1 ? Constants.IGM_BUTTON_HEIGHT : Constants.IGM_BUTTON_HEIGHT * yAspectRatio;
		tryAgainMainTextRect = new Rect(0, 115 * yAspectRatio, Screen.width, 80 * yAspectRatio);
		tryAgainRecordTextRect = new Rect(200 * xAspectRatio, 230 * yAspectRatio, 400 * xAspectRatio, 40 * yAspectRatio);
		victoryRecordRect = new Rect(220 * xAspectRatio, 230 * yAspectRatio, 400 * xAspectRatio, 40 * yAspectRatio);
		victoryYourRecordRect = new Rect(220 * xAspectRatio, 300 * yAspectRatio, 400 * xAspectRatio, 40 * yAspectRatio);
		// The font shrinks only when both ratios are at most 1, using the smaller one; for
		// example, size 30 at 960x640 becomes 25.
		if(xAspectRatio <= 1 && yAspectRatio <= 1)
		{
			textStyle.fontSize = (int) (textStyle.fontSize * Mathf.Min(xAspectRatio, yAspectRatio));
		}
	}
	
	void Update()
	{
	}
	
	private void DrawTryAgain()
	{
		float initialButtonsY = Constants.IGM_TRYAGAIN_BUTTON_INITIAL_POSITION_Y * yAspectRatio;
		// The button column is placed so its right edge sits at the horizontal centre of the
		// screen, and the record text is aligned to the same x.
		float initialButtonsX = Screen.width/2 - buttonWidth;
		
		tryAgainRecordTextRect.x = initialButtonsX;
		
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), backgroundTryAgainTexture);
		
		// Because of the else-if, only one button's action runs per GUI event. Retry resets the
		// level, unpauses and hides this screen; the second (Home) button records the loss,
		// unpauses and loads MenuScene.
		if (GUI.Button(new Rect(initialButtonsX, initialButtonsY, buttonWidth, buttonHeight), string.Empty, buttonStyle))
		{
			gameController.Reset();
			gameController.setPauseGame(false);
			showTryAgainScreen = false;
			// Logs an analytics event with the scene name and the seconds since startup.
			FlurryAndroid.logEvent ("IGM - Retry - scene:" + Application.loadedLevelName + " time:" + Time.time);
		}
		else if (GUI.Button(new Rect(initialButtonsX, (initialButtonsY + buttonHeight) , buttonWidth, buttonHeight), string.Empty, buttonStyle))
		{
			gameController.lostLevel();
			gameController.setPauseGame(false);
			MenuController.GetInstance().LoadScene("MenuScene");
			FlurryAndroid.logEvent ("IGM - desistiu do level - scene:" + Application.loadedLevelName + " time:" + Time.time);
		}
		
		GUI.Label(tryAgainMainTextRect, "Try Again", textBigStyle);
		// textStyle is shared with the other labels, so its colour is saved before the red record
		// line and restored after it.
		Color oldTextColor = textStyle.normal.textColor;
		textStyle.normal.textColor = Color.red;
		float recordTime = Util.getGoldTime(gameController.getCurrentWorld(), gameController.getCurrentLevel());
		// Shows seconds and hundredths: a gold time of 12.345 gives (int)12 and (int)(1234.5 %
		// 100) = 34, printed as "Record = 12:34".
		GUI.Label(tryAgainRecordTextRect, "Record = " + (int)recordTime + ":" + ((int)((recordTime*100.0f) % 100)).ToString("D2"), textStyle);
		textStyle.normal.textColor = oldTextColor;
		
		// Labels sit inside their buttons, 2/5 of the width in and 4/7 of the height down; the
		// second label is one button height lower.
		GUI.Label(new Rect(initialButtonsX + 2 * buttonWidth/5, initialButtonsY + 4 * buttonHeight / 7, buttonWidth, buttonHeight), "Retry", textStyle);
		GUI.Label(new Rect(initialButtonsX + 2 * buttonWidth/5, initialButtonsY + 4 * buttonHeight / 7 + buttonHeight, buttonWidth, buttonHeight), "Home", textStyle);
	}
	
	private void DrawVictory()
	{
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), backMenuVictoryTexture);
		float initialButtonsX = Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_X * xAspectRatio;
		// The y position is scaled only downward, so on screens taller than 768 the button stays
		// at y 550.
		float initialButtonsY = Constants.IGM_VICTORY_BUTTON_INITIAL_POSITION_Y * Mathf.Min(yAspectRatio, 1); 

		if (GUI.Button(new Rect(initialButtonsX, initialButtonsY, buttonWidth, buttonHeight), string.Empty, buttonStyle))
		{
			// Extra challenges return to their list, and record runs return to the records scene
			// of the current world (world 2 gives "Records-World02"). Only normal play moves on to
			// the next level.
			if(gameController.isExtraChallenge())
			{
				MenuController.GetInstance().LoadScene("ExtraChallenges");
			}
			else if( gameController.cameFromRecords())
			{
				MenuController.GetInstance().LoadScene("Records-World" + gameController.getCurrentWorld().ToString("D2"));
			}
			else
			{
				gameController.PlayNextLevel();
			}	
			
			showVictoryScreen = false;
		}
		
		
		// Uses the same two conditions, in the same order, as the button above, so the label
		// matches what the button will do.
		string nextOrMenu =  (gameController.isExtraChallenge()||gameController.cameFromRecords())? "Home":"Next";
		GUI.Label(new Rect(initialButtonsX + 2 * buttonWidth/5,initialButtonsY + 4 * buttonHeight / 7, buttonWidth, buttonHeight), nextOrMenu, textStyle);
		
			
		Color oldTextColor = textStyle.normal.textColor;
		textStyle.normal.textColor = Color.red;
		// Reads the stored best time under the key formed from the scene to load plus "-score"; a
		// missing key reads as 0 and shows "0:00".
		float recordedTime = PlayerPrefs.GetFloat(MenuController.GetInstance().GetSceneToLoad() + "-score");
		GUI.Label(victoryRecordRect, "Record = " + (int)recordedTime + ":" + ((int)((recordedTime*100.0f) % 100)).ToString("D2"), textStyle);
		textStyle.normal.textColor = oldTextColor;
		
		oldTextColor = textStyle.normal.textColor;
		textStyle.normal.textColor = Color.white;
		recordedTime = gameController.GetLevelTime();
		GUI.Label(victoryYourRecordRect, "Your Time = " + (int)recordedTime + ":" + ((int)((recordedTime*100.0f) % 100)).ToString("D2"), textStyle);
		textStyle.normal.textColor = oldTextColor;
		
		// Unlike the other rects, this one is not scaled by the aspect ratios.
		GUI.Label(new Rect(0, 115, Screen.width, 80), "Victory", textBigStyle);
		int starGrade = gameController.calculateMedal();
		// Star size is scaled down on small screens but never up.
		int starWidth = (int)(starTextureGold.width * Mathf.Min(xAspectRatio, 1));
		int starHeight = (int)(starTextureGold.height * Mathf.Min(yAspectRatio,1));
		
		if(!gameController.isExtraChallenge())
		{
			Texture2D starTexture;
			
			// A grade of 3 gives gold and 2 gives silver; any other value falls back to bronze. No
			// star is drawn for extra challenges.
			if(starGrade == 3) starTexture = starTextureGold;
			else if(starGrade == 2) starTexture = starTextureSilver;
			else starTexture = starTextureBronze;
			
			GUI.Label(new Rect(220 * xAspectRatio+ 1 * starWidth ,350 * yAspectRatio, starWidth, starHeight), starTexture);
		}
	}
	
	public void DrawPauseMenu()
	{
		
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), backgroundPauseTexture);
		// The column starts a quarter button width right of centre, and the text is inset a
		// further fifth of the width.
		float initButtonsX =  Screen.width / 2 + buttonWidth / 4.0f;
		float initTextX =  initButtonsX + ( 1 * buttonWidth) / 5.0f;
		
		// Buttons stack upward from the centre: resume starts two button heights above it, restart
		// one, and home starts at the centre. Each label is drawn half a button height below its
		// button's top.
		if (GUI.Button(new Rect(initButtonsX, Screen.height/2 - 2 * buttonHeight , buttonWidth, buttonHeight), string.Empty, buttonFlippedStyle))
		{
			gameController.setPauseGame(false);
		}
		
		else if (GUI.Button(new Rect(initButtonsX, Screen.height/2 - 1 * buttonHeight, buttonWidth, buttonHeight ), string.Empty, buttonFlippedStyle))
		{
			// Restart resets the level and unpauses without loading a scene.
			gameController.Reset();
			gameController.setPauseGame(false);
			FlurryAndroid.logEvent ("Reset - scene:" + Application.loadedLevelName + " time:" + Time.time);
		}	
		
		else if (GUI.Button( new Rect(initButtonsX, Screen.height/2 - 0 * buttonHeight, buttonWidth, buttonHeight  ), string.Empty, buttonFlippedStyle))
		{
			// Home records the level as lost before unpausing and loading MenuScene.
			gameController.lostLevel();
			gameController.setPauseGame(false);
			MenuController.GetInstance().LoadScene("MenuScene");
			FlurryAndroid.logEvent ("IGM - To:MainMenu From scene:" + Application.loadedLevelName + " time:" + Time.time);
		}
		
		GUI.Label(new Rect(initTextX, Screen.height / 2 - 1.5f * buttonHeight, buttonWidth, buttonHeight), "resume", textStyle);
		GUI.Label(new Rect(initTextX, Screen.height / 2 - 0.5f * buttonHeight, buttonWidth, buttonHeight), "restart", textStyle);
		GUI.Label(new Rect(initTextX, Screen.height / 2 + 0.5f * buttonHeight, buttonWidth, buttonHeight), "home", textStyle);
		
		// The title is placed from the horizontal centre, with offsets that are scaled only
		// downward.
		GUI.Label(new Rect(Screen.width / 2 - 220 * Mathf.Min(xAspectRatio, 1), 200 * Mathf.Min(yAspectRatio,1), buttonWidth, buttonHeight), "Paused", textStyle);
		
	}
	
	void OnGUI()
	{
		
		if (showTryAgainScreen)
		{
			DrawTryAgain();
		}
		else if(showVictoryScreen)
		{
			DrawVictory();
		}
		else if (showPauseMenu)
		{
			DrawPauseMenu();
		}
		
	}
}
