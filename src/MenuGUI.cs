/*
 * Draws the main menu with immediate-mode GUI as five buttons in a zig-zag column placed by screen
 * percentages. A button acts only on its second press in a row: the first press just selects it,
 * and a cow picture marks the selected row, left for even rows and right for odd ones.
 * currentSelection is the only state and starts at -1, meaning nothing is selected.
 */
using UnityEngine;

public class MenuGUI : MonoBehaviour {
    public Texture2D leftSelector;
    public Texture2D rightSelector;
    private int currentSelection;
    private string[] buttonTitles = new string[5] {"Play", "Extra", "Teaser", "Options", "Credits"};
    public GUISkin skin;

    public float cow1Size;
    public float cow2Size;

    public float buttonGroupWidth;
    public float buttonGroupHeight;

    public float buttonGroupXPercent;
    public float buttonGroupYPercent;
    public float buttonYOffset;
    public float buttonXOffset;
	private MenuController menuController;


    void Start()
    {
        currentSelection = -1;
		menuController = MenuController.GetInstance();
    }

    void OnGUI()
    {
        GUI.skin = skin;
        
        this.DrawMenuOptions();
		// Shows the raw accelerometer reading on top of the menu.
		GUI.Label(new Rect(100, 200, 400, 100), "("+Input.acceleration.x+","+Input.acceleration.y+","+ Input.acceleration.z+")");
    }

    void DrawMenuOptions()
    {
        float buttonWidth = skin.button.fixedWidth;
        float buttonHeight = skin.button.fixedHeight;
        // The percent fields scale with the screen, e.g. 25 on a 1024-wide screen puts the group
        // at x 256.
        float xOffset = Screen.width * buttonGroupXPercent / 100;
        float yOffset = Screen.height * buttonGroupYPercent / 100;

        GUI.BeginGroup(new Rect(xOffset, yOffset, buttonGroupWidth, buttonGroupHeight));

		// && short-circuits, so SelectOption runs only on a click, and it returns true only if
		// this button was already selected.
		if (GUI.Button(new Rect(0, 0, buttonWidth, buttonHeight), buttonTitles[0]) && SelectOption(0)) {
			Debug.Log("[nordadex] PlayerPrefs.GetInt(Constants.SAVE_CUTSCENE01_VIEWED):"+PlayerPrefs.GetInt(Constants.SAVE_CUTSCENE01_VIEWED));
			// The first Play shows the cutscene and saves the viewed flag; LoadLevel takes effect
			// at the end of the frame, so the save still runs. Later presses go straight to the
			// level map.
			if(PlayerPrefs.GetInt(Constants.SAVE_CUTSCENE01_VIEWED) == Constants.FALSE){
				Application.LoadLevel("CutScene1-1");
				PlayerPrefs.SetInt(Constants.SAVE_CUTSCENE01_VIEWED, Constants.TRUE);
				PlayerPrefs.Save();
			}else{
				Application.LoadLevel("LevelMap01");
			}
        }
        // Odd rows shift right by buttonXOffset; every row steps down by buttonYOffset.
        if (GUI.Button(new Rect(buttonXOffset, buttonYOffset, buttonWidth, buttonHeight), buttonTitles[1]) && SelectOption(1)) {
            Application.LoadLevel("ExtraChallenges");
        }
        if (GUI.Button(new Rect(0, 2 * buttonYOffset, buttonWidth, buttonHeight), buttonTitles[2]) && SelectOption(2)) {
            Application.LoadLevel("MilkyWayTeaser");
        }
        if (GUI.Button(new Rect(buttonXOffset, 3 * buttonYOffset, buttonWidth, buttonHeight), buttonTitles[3]) && SelectOption(3)) {
            Application.LoadLevel("Options");
        }
        if (GUI.Button(new Rect(0, 4 * buttonYOffset, buttonWidth, buttonHeight), buttonTitles[4]) && SelectOption(4)) {
			Application.LoadLevel("Credits");
        }

        GUI.EndGroup();

        if ( currentSelection >= 0 )
        {
            // The cow's y is yOffset plus currentSelection * buttonHeight, e.g. row 2 with height
            // 60 sits 120 pixels below the group top.
            if ( (currentSelection & 0x01 ) == 0 )
                GUI.DrawTexture(new Rect(xOffset - (cow1Size/2 * 0.7f), currentSelection * buttonHeight + yOffset, cow1Size * 0.7f, cow1Size), leftSelector);
            else
                GUI.DrawTexture(new Rect(xOffset + (buttonGroupWidth/2) + cow2Size/2, currentSelection * buttonHeight + yOffset, cow2Size, cow2Size * 0.94f), rightSelector);
        }
    }

    /// <summary>
    /// Stores index as the selection and reports whether it already was, e.g. pressing Extra twice
    /// gives false, then true.
    /// </summary>
    bool SelectOption(int index)
    {
        bool rvalue = (currentSelection == index);

        currentSelection = index;

        return rvalue;
    }
}
