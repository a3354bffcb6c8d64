/*
 * On Start, draws a chain of line segments through one galaxy's level-map star positions, from the
 * first star up to the last unlocked level. getIndexOfLastUnlockLevel reads saved scores from
 * PlayerPrefs to find how far the chain goes. createLine then adds one child GameObject holding a
 * two-point LineRenderer for each segment. Nothing is drawn or changed after Start.
 */
using UnityEngine;
using System.Collections;

public class DrawLine : MonoBehaviour {
    public Shader shader;
    float lineSizeLarge = 0.02f;
    float lineSizeSmall = 0.02f;
    Color lineColorLarge = new Color(0f, 0f, 0f, 0.5f);
    Color lineColorSmall = new Color(180 / 255f, 1f, 1 / 255f, 0.1f);
    // Common
    float speed = 100;

    // Key
    int canvasIndex = 0;

    // Mouse
    ArrayList points;

    // UI
    GUIStyle labelStyle;
    GUIStyle linkStyle;
    public int galaxy;
    // Event
    void Start () {
        // GUI
        labelStyle = new GUIStyle();
        labelStyle.normal.textColor = Color.black;

        linkStyle = new GUIStyle();
        linkStyle.normal.textColor = Color.blue;

        // Mouse
        points = new ArrayList();

        Vector3 firstPoint = Constants.LEVEL_MAP_STARS_POSITION[0];
        Vector3 secondPoint;
        float lineSize = 0.5f;
        int maxStar = getIndexOfLastUnlockLevel();
        // With maxStar 0 (nothing passed) no line is drawn; with maxStar 3 the segments are 0-1,
        // 1-2 and 2-3.
        for (int i = 1; i <= maxStar; i++)
        {


            // maxStar never exceeds MAX_LEVEL_PER_WORLD - 1, so the modulo leaves i unchanged
            // here.
            secondPoint = Constants.LEVEL_MAP_STARS_POSITION[i%Constants.MAX_LEVEL_PER_WORLD];
            createLine(firstPoint, secondPoint, lineSize, lineColorSmall);
            firstPoint = secondPoint;
        }

    }

    void OnGUI () {
    
    }

    void Update () {
    
    }

    void createLine (Vector3 start, Vector3 end, float lineSize, Color c) {
        // canvasIndex only gives each child a distinct name.
        GameObject canvas = new GameObject("canvas" + canvasIndex);

        canvas.transform.parent = transform;
        canvas.transform.rotation = transform.rotation;
        
        LineRenderer renderer = canvas.AddComponent<LineRenderer>();
        renderer.material = new Material(shader);
        renderer.material.color = Color.green;
        
        // Positions are local to the canvas, which is parented to and rotated with this object, so
        // the lines follow its transform.
        renderer.useWorldSpace = false;
       
        renderer.SetWidth(lineSize, lineSize);
        renderer.SetVertexCount(2);
        renderer.SetPosition(0, start);
        renderer.SetPosition(1, end);

        canvasIndex ++;
    }

    /// <summary>
    /// Scans levels from MAX_LEVEL_PER_WORLD - 1 down to 1 and returns the highest one whose saved
    /// time is positive and no more than its index-2 limit in LEVELS_TIME; returns 0 if none
    /// qualifies. galaxy must be at least 1 for the array index.
    /// </summary>
    int getIndexOfLastUnlockLevel(){
        int retStar = 0;
        for (int level = Constants.MAX_LEVEL_PER_WORLD - 1; level > 0; level--)
        {
            float score = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score", galaxy, level));
            if (score > 0.0F && score <= Constants.LEVELS_TIME[galaxy - 1, level - 1, 2])
            {

                retStar = level;
                break;
            }
        }
        return retStar;
    }
}
