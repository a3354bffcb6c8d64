/*
 * Fills one records row for galaxy and phaseLevel: the player's saved time, the record to beat,
 * and whether the row's collider accepts taps.
 */
using UnityEngine;

public class RecordsInfo : MonoBehaviour {

	public TextMesh playerRecord;
	public TextMesh record;
	public MeshCollider collider;

	public int galaxy = 1;
	public int phaseLevel = 1;
	// Use this for initialization
	void Start () {
		float levelScore = Util.getLevelScore( "World" + galaxy.ToString("D2") + "-" + "Level" + phaseLevel.ToString("D2") );
		playerRecord.text = ((int)levelScore).ToString("D2") + ":" + ( (int) (levelScore*100.0f % 100) ).ToString("D2");
		float goldTime = Util.getGoldTime(galaxy, phaseLevel);
		// A zero score counts as no score. The player's time replaces the gold time only when it
		// is lower; for example, 18.5 against 20 shows "18:50".
		if(  levelScore != 0 && goldTime > levelScore)
			record.text = playerRecord.text ;
		else
			record.text = ((int)goldTime).ToString("D2") + ":" + ( (int) (goldTime*100.0f % 100) ).ToString("D2");
		
		collider.enabled = Util.isLevelUnlock(galaxy, phaseLevel);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
