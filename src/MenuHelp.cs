/*
 * Shows a scrollable help screen: lines from a text asset are drawn inside a GUI matrix centred on
 * screen and scrolled by a SwipeControlXY whose smoothValue.y is a fractional line index. Awake
 * sizes the text box and back button, sets the swipe control's step sizes, limits and active area,
 * then calls Setup. OnGUI rebuilds the matrix only when angle or position change, passes it to the
 * swipe control, then draws either every visible line or a crossfading window, plus a Back button
 * to MenuScene and a Help title.
 */
using UnityEngine;

public class MenuHelp : MonoBehaviour {
    public SwipeControlXY swipeCtrl;

    public bool centerMatrixOnScreen = true;
    public Vector3 matrixPosition = Vector3.zero; // use matrix-relative coordinates for the matrix position
    /// <summary>
    /// prevMatrixPosition and previousAngle hold the values the current matrix was built from, so
    /// OnGUI rebuilds it only on change.
    /// </summary>
    private Vector3 prevMatrixPosition;
    public float matrixAngle = 0;
    private float previousAngle = 0;
    private Quaternion quat = Quaternion.identity;
    // our transformation matrix
    private Matrix4x4 matrix = Matrix4x4.identity;

    /// <summary>
    /// When set, every line inside the box is drawn at once; otherwise a fading window around the
    /// current line is drawn.
    /// </summary>
    public bool displayAll;

    public bool debug = false;
    public GUIStyle debugBoxStyle; // for debugging/diagnostics

    public Texture2D backgroundHelp;

    public GUIStyle buttonFlippedStyle;
    private Rect buttonFlippedRect;
    public TextAsset helpTexts;
    public GUIStyle helpTextStyle;
    private string[] helpStr;
    public Rect helpTextRect;
    public bool expandInputAreaToFullHeight = true;
    public int helpBoxWidth = 400;
    public int helpBoxHeight = 300;
    /// <summary>
    /// Pixel height of one text line; one unit of smoothValue.y scrolls the text by this much.
    /// </summary>
    private int helpFontHeight = 30;
    private float xAspectRatio;
    private float yAspectRatio;
    private float buttonWidth;
    private float buttonHeight;
    private int maxLinesDisplayed;
    Color normalColor;

    void Awake () {
        if (!swipeCtrl) swipeCtrl = gameObject.GetComponent<SwipeControlXY>();

        // An all-zero rect means unset, and the box is centred on the matrix origin: 400x300 gives
        // x -200 and y -150 + 30 = -120.
        if (helpTextRect == new Rect(0,0,0,0)) helpTextRect = new Rect(-helpBoxWidth*0.5f, -helpBoxHeight*0.5f+helpFontHeight, helpBoxWidth, helpBoxHeight);

        // Integer division, e.g. 300 / 30 = 10 lines.
        maxLinesDisplayed = helpBoxHeight/helpFontHeight;
        // Each newline-separated line of the asset is one scroll step.
        helpStr = helpTexts.text.Split('\n');

        xAspectRatio = (float)Screen.width/Constants.DEFAULT_IPAD_SCREEN_WIDTH;
        yAspectRatio = (float)Screen.height/Constants.DEFAULT_IPAD_SCREEN_HEIGHT;
        // The button shrinks with the screen's ratio to the iPad reference size but never grows
        // past the default, e.g. a screen half as wide halves the width.
        buttonWidth = xAspectRatio >= 1f ? Constants.IGM_BUTTON_WIDTH : (Constants.IGM_BUTTON_WIDTH * xAspectRatio);
        buttonHeight = yAspectRatio >= 1f ? Constants.IGM_BUTTON_HEIGHT : (Constants.IGM_BUTTON_HEIGHT * yAspectRatio);

        // The rect is in matrix space; with the matrix centred, x -2 * buttonWidth is left of
        // centre and y Screen.height / 2 - buttonHeight touches the bottom edge.
        buttonFlippedRect = new Rect(-buttonWidth * 2, Screen.height/2 - buttonHeight, buttonWidth, buttonHeight);

        // A swipe of helpBoxWidth or helpBoxHeight pixels moves the value by one; x has a maximum
        // of 0 and y a maximum of the last line index.
        swipeCtrl.pxDistBetweenValues.x = helpBoxWidth;
        swipeCtrl.pxDistBetweenValues.y = helpBoxHeight;
        swipeCtrl.maxValue.x = 0;
        swipeCtrl.maxValue.y = helpStr.GetLength(0) - 1;


        // The full-height option keeps the box's x and width but spans the screen height in matrix
        // space, from -Screen.height / 2.
        if (expandInputAreaToFullHeight) {
            swipeCtrl.SetActiveArea(new Rect(helpTextRect.x, -Screen.height*0.5f, helpTextRect.width, Screen.height));
        }
        else {
            swipeCtrl.SetActiveArea(helpTextRect);
        }
        swipeCtrl.CalculateEdgeRectsFromActiveArea(helpTextRect);

        swipeCtrl.Setup();

        // Moves the matrix origin to the screen centre, rounded to whole pixels, so the rects
        // above are relative to the centre.
        if (centerMatrixOnScreen) {
            matrixPosition.x += Mathf.Round(Screen.width*0.5f);
            matrixPosition.y += Mathf.Round(Screen.height*0.5f);
        }
    }

    void OnGUI () {
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), backgroundHelp, ScaleMode.StretchToFill);
        // A rebuild also hands the same matrix to swipeCtrl.
        if (matrixAngle != previousAngle || matrixPosition != prevMatrixPosition) {
            quat.eulerAngles = new Vector3(0,0,matrixAngle);
            previousAngle = matrixAngle;
            matrix = Matrix4x4.TRS(matrixPosition, quat, Vector3.one);
            prevMatrixPosition = matrixPosition;
            swipeCtrl.matrix = matrix;
        }
        GUI.matrix = matrix;

        if (displayAll){
            // The shared style's text colour is switched to white for these labels and restored
            // afterward.
            normalColor = helpTextStyle.normal.textColor;
            helpTextStyle.normal.textColor = Color.white;
            
            for (int i = 0; i < helpStr.Length; i++) {
                float lineYPos = helpTextRect.y + helpFontHeight*i - swipeCtrl.smoothValue.y*helpFontHeight;
                if (lineYPos >= helpTextRect.y && lineYPos <= helpTextRect.y + helpTextRect.height) {
                    GUI.Label(new Rect(helpTextRect.x, lineYPos, helpTextRect.width, helpFontHeight), helpStr[i], helpTextStyle);
                }            
            }
            helpTextStyle.normal.textColor = normalColor;
        }
        else{
            // Do the scrolling
            float textAlpha = swipeCtrl.smoothValue.y - Mathf.Round(swipeCtrl.smoothValue.y);
            float previousLineY = helpTextRect.y - textAlpha*helpFontHeight;
            if (Mathf.Round(swipeCtrl.smoothValue.y) >= 0 && Mathf.Round(swipeCtrl.smoothValue.y) < helpStr.GetLength(0)) {
                // The window fades as the value leaves a whole line: alpha 1 - |textAlpha|, so 0.2
                // gives 0.8.
                GUI.color = new Color(1,1,1,1-Mathf.Abs(textAlpha));
                int initialLine = (int)Mathf.Round(swipeCtrl.smoothValue.y);
                print("[nordadex] initialLine:"+initialLine);
                normalColor = helpTextStyle.normal.textColor;
                helpTextStyle.normal.textColor = Color.white;
                // Draws from the rounded line for up to maxLinesDisplayed - 2 lines, e.g. 8 when
                // maxLinesDisplayed is 10, stopping at the last line.
                for (int i = initialLine; i < initialLine+maxLinesDisplayed-2 && i < helpStr.Length; i++) {
                  GUI.Label(new Rect(helpTextRect.x, helpTextRect.y+helpFontHeight*i - swipeCtrl.smoothValue.y*helpFontHeight, helpTextRect.width, helpFontHeight), helpStr[i], helpTextStyle);
                }
                helpTextStyle.normal.textColor = normalColor;
            }

            // Current line
          
            GUI.color = new Color(1,1,1,-textAlpha);
            // When textAlpha is negative, the line before the rounded one fades in one line above
            // previousLineY at alpha -textAlpha; the bounds check keeps the index within helpStr.
            if (GUI.color.a > 0 && Mathf.Round(swipeCtrl.smoothValue.y)-1 >= 0 && Mathf.Round(swipeCtrl.smoothValue.y)-1 < helpStr.GetLength(0)) {
                GUI.Label(new Rect(helpTextRect.x,previousLineY-helpFontHeight,helpTextRect.width,helpFontHeight), helpStr[(int)Mathf.Round(swipeCtrl.smoothValue.y)-1], helpTextStyle);
            }
            // When textAlpha is positive, the line after the rounded one fades in one line below
            // previousLineY at alpha textAlpha.
            GUI.color = new Color(1,1,1,textAlpha);
            if (GUI.color.a > 0 && Mathf.Round(swipeCtrl.smoothValue.y)+1 < helpStr.GetLength(0) && Mathf.Round(swipeCtrl.smoothValue.y)+1 >= 0) {
                GUI.Label(new Rect(helpTextRect.x,previousLineY+helpFontHeight,helpTextRect.width,helpFontHeight), helpStr[(int)Mathf.Round(swipeCtrl.smoothValue.y)+1], helpTextStyle);
            }
            // Opaque white again, so the Back button and title draw unfaded.
            GUI.color = new Color(1,1,1,1);
        }

        // The button has empty text; its Back label is drawn separately, a quarter width in and
        // half a height down.
        if (GUI.Button(buttonFlippedRect, string.Empty, buttonFlippedStyle)) 
            Application.LoadLevel("MenuScene");

        GUI.Label(new Rect(buttonFlippedRect.x + buttonFlippedRect.width / 4, buttonFlippedRect.y + buttonFlippedRect.height/2, buttonFlippedRect.width, buttonFlippedRect.height), "Back", helpTextStyle);

        normalColor = helpTextStyle.normal.textColor;
        helpTextStyle.normal.textColor = Color.white;
        // Alignment and colour are saved and restored around the centred title so the shared style
        // is left as it was.
        TextAnchor prevAlignment = helpTextStyle.alignment;
        helpTextStyle.alignment = TextAnchor.MiddleCenter;
        // The title spans the full screen width in matrix space, from -Screen.width / 2, one line
        // below the top.
        GUI.Label(new Rect(-Screen.width/2, -Screen.height/2+helpFontHeight, Screen.width, helpFontHeight), "Help", helpTextStyle);
        helpTextStyle.normal.textColor = normalColor;
        helpTextStyle.alignment = prevAlignment;

        // Draw debug box
        if (debug) {
            // These boxes are in matrix space: a 4-pixel marker at the origin, the text box and
            // the swipe active area.
            GUI.Box(new Rect(-2, -2, 4, 4), GUIContent.none, debugBoxStyle);
            GUI.Box(helpTextRect,"imgRect with matrix", debugBoxStyle);
            GUI.Box(swipeCtrl.activeArea, "activeArea", debugBoxStyle);

            // With an identity matrix the cursor readout is drawn in plain screen coordinates,
            // where GUI y is Screen.height minus mouse y.
            GUI.matrix = Matrix4x4.identity;
            GUI.Label(new Rect(Input.mousePosition.x+15, Screen.height-Input.mousePosition.y-15, 200, 100),
                        "screen-mouse: "+Input.mousePosition.x+", "+Input.mousePosition.y+
                        "\nscreen-touch + gui: "+Input.mousePosition.x+", "+(Screen.height-Input.mousePosition.y));
                
            // The mouse position relative to the screen centre is passed through the swipe matrix,
            // then offset by half the screen again for display.
            Vector3 screenMouse = new Vector3(Input.mousePosition.x - Screen.width*0.5f, Input.mousePosition.y - Screen.height*0.5f, 0);
            Vector3 matrixMouse = swipeCtrl.matrix.MultiplyPoint3x4(screenMouse);
            Vector2 matrixMouse2D = new Vector2(matrixMouse.x - Screen.width*0.5f, matrixMouse.y - Screen.height*0.5f);
            Vector2 matrixMouse2D_gui = new Vector2(matrixMouse.x - Screen.width*0.5f, Screen.height - matrixMouse.y - Screen.height*0.5f);
            GUI.Label(new Rect(Input.mousePosition.x+15, Screen.height-Input.mousePosition.y+15, 200, 100),
                        "matrix-mouse: "+Mathf.Round(matrixMouse2D.x)+", "+Mathf.Round(matrixMouse2D.y)+
                        "\nmatrix-touch + gui: "+Mathf.Round(matrixMouse2D_gui.x)+", "+Mathf.Round(matrixMouse2D_gui.y));
        }
    }
}
