/*
 * Tapping this object slides the rows tagged LevelDataRow between two pages: levels 1 to 5, and
 * levels 6 and above. Each frame the rows move 5000 units per second along the camera's right
 * axis, until every row has passed its target x. Then the page flips and scrolling stops.
 */
using UnityEngine;

public class SwipeRecord : MonoBehaviour {

	private bool isScrolling;
	private float offScreenLeft  = -1850.129f;
	private float onScreen = -357.2458f;
	private float offScreenRight = 1036.3844f;
	private bool isFirstLevels = true;
	// Use this for initialization
	void Start () {
		isFirstLevels = true;
		isScrolling = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit rcHit;
			
			if (collider.Raycast(ray, out rcHit, 1200))	
			{
				print ("[gfsf] clicou:");
				isScrolling = true;
			}
		}
		
		if(isScrolling)
		{
			scrollRecords();
		}
	}
	
	void scrollRecords()
	{
		GameObject[] rowsLevels = GameObject.FindGameObjectsWithTag("LevelDataRow");
		bool allRowsInPlace = true;
		foreach (GameObject rowLevel in rowsLevels)
		{
			int numLevel;
			string[] splitName = rowLevel.name.Split(' ');
			// Row names must hold the level number after the first space, for example "Row 7". A
			// failed parse leaves 0, which counts as the first page.
			int.TryParse(splitName[1],out numLevel) ;
            if(isFirstLevels)
			{
				if( (rowLevel.transform.position.x < offScreenRight && numLevel <= 5) || ( rowLevel.transform.position.x < onScreen && numLevel > 5) )
				{
					rowLevel.transform.Translate(Vector3.right * Time.deltaTime * 5000.0f, Camera.main.transform);
					allRowsInPlace = false;
				}
			}
			else
			{
				if( (rowLevel.transform.position.x >= offScreenLeft && numLevel > 5) || (rowLevel.transform.position.x >= onScreen && numLevel <= 5) )
				{
					rowLevel.transform.Translate(-Vector3.right * Time.deltaTime * 5000.0f, Camera.main.transform);
					allRowsInPlace = false;
				}
			}
		}
		
		// A row moves a whole frame's step at a time, so it ends slightly past its limit. The page
		// flips only on a frame in which no row moved.
		if(allRowsInPlace)
		{
			isFirstLevels = !isFirstLevels;
			isScrolling = false;
		}
	}
}
