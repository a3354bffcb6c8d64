using UnityEngine;

public class ExtraChallengesInfo : MonoBehaviour {
	public int phaseLevel = 0;
	public TextMesh playerRecord;
	public TextMesh record;
	
	// Use this for initialization
	void Start () {
		float timeRecord = Util.getLevelScore(string.Format("Extra-Level{0:D2}", phaseLevel));
		// Shows whole seconds and hundredths, e.g. 12.5 gives "12:50".
		playerRecord.text = string.Format("{0:D2}:{1:D2}", (int)timeRecord, (int)((timeRecord * 100) % 100));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
