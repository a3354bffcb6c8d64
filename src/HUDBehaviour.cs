/*
 * Draws the in-game overlay every GUI pass from GameController's getters: the collected/total star
 * count, the elapsed time and, during the start countdown, a large centred number. The star count
 * and time are coloured by the medal the current time would still earn. The style's text colour is
 * changed only for those two labels and then put back.
 */
using UnityEngine;

public class HUDBehaviour : MonoBehaviour {

	public Texture2D starImage;
	public GUIStyle style; 
	
	private GameController mGameController;
	private Rect timeRect= new Rect(10, 10, 400, 128);
	private Rect starImageRect;
	private Rect starCountRect;
	/// <summary>
	/// The y position is set once from the screen height; the x position is recomputed each frame
	/// to centre the text.
	/// </summary>
	private Rect countDownRect= new Rect(Screen.width/2 - 20, Screen.height/3, 400, 128);
	private Color goldColor= new Color(1.00f, 0.73f, 0.19f);
	private Color silverColor = new Color(0.67f, 0.67f, 0.67f);
	private Color bronzeColor = new Color(0.82f, 0.26f, 0.19f);

	private void Start () {
		mGameController = GameController.GetInstance();
		starImageRect = new Rect(Screen.width-320, 0, 64, 64);
		starCountRect = new Rect(Screen.width-200, 10, 200, 128);
	}
	
	private void Update () {
	}
	
	void OnGUI() {
		int numberOfStars = mGameController.GetNumberOfStars();
		// Collected stars are total minus live, so 5 stars with 2 live shows "3/5".
		int numberOfCollectedStars = numberOfStars-mGameController.GetNumberOfLiveStars();

		GUI.Label(starImageRect, starImage);
		// The GUIStyle is a shared asset field, so its colour is restored after the timed labels,
		// and the countdown uses the original colour.
		Color backupColor = style.normal.textColor;		
		style.normal.textColor = getHudLabelColor();
		string contentText = string.Format("{0}/{1}", numberOfCollectedStars, numberOfStars);
		GUI.Label(starCountRect, contentText, style);
		float timeNow = mGameController.GetLevelTime();
		// Minutes, seconds and hundredths: 75.437 seconds shows 01:15:43.
		contentText = string.Format("{0:D2}:{1:D2}:{2:D2}", 
			                        (int)(timeNow/60), (int)(timeNow%60), (int)((timeNow*100)%100));
		GUI.Label(timeRect, contentText, style);
		
		style.normal.textColor = backupColor;

		if(mGameController.isCountDownActive()) {
			// The countdown getter truncates, so adding 1 shows "1" for the final 0.6 seconds
			// instead of "0".
			contentText = string.Format("{0:D1}", mGameController.getCountDownTimer() + 1);
			countDownRect.x = Screen.width / 2 - style.CalcSize(new GUIContent(contentText)).x / 2 ;
			GUI.Label(countDownRect, contentText, style);
		}
	}

	/// <summary>
	/// The thresholds are inclusive, so a time equal to the gold time is still shown in gold.
	/// Victory or extra-challenge mode shows white.
	/// </summary>
	private Color getHudLabelColor() {
		float timeNow = mGameController.GetLevelTime();
		if(mGameController.isShowVictoryScreen() || mGameController.isExtraChallenge()) {
			return Color.white;
		}

		if(timeNow <= Util.getGoldTime(mGameController.getCurrentWorld(), mGameController.getCurrentLevel())) {
			return goldColor;
		} else if (timeNow <= Util.getSilverTime(mGameController.getCurrentWorld(), mGameController.getCurrentLevel())) {
			return silverColor;
		} else if (timeNow <= Util.getBronzeTime(mGameController.getCurrentWorld(), mGameController.getCurrentLevel())) {
			return bronzeColor;
		} else {
			return Color.red;
		}
	}
}
