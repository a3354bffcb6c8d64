/*
 * Acts as a clickable level button on the level map. On Start it picks a medal texture for its
 * world and level from the saved score, and on a click it starts the level if the previous level
 * has been passed. world and level are strings parsed as integers, so both must hold numbers. Both
 * medals and unlocking compare saved times in PlayerPrefs with Constants.LEVELS_TIME.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour {
	public string world;
	public string level;
	
	private Rect labelRect;
	
	GameController gameController;
	SoundManager soundManager;
	
	private Shader mSelfIllumShader;	
	public Texture2D textureGold;
	public Texture2D textureSilver;
	public Texture2D textureBronze;
	public Texture2D textureIncomplete;
	
	// Use this for initialization
	void Start () {
		Vector3 screenPosition = Camera.main.WorldToScreenPoint(transform.position);
		// Screen y counts up from the bottom and GUI y from the top, hence Screen.height minus y.
		labelRect = new Rect(screenPosition.x + 10, Screen.height - screenPosition.y - 20, 100, 100);
		
		gameController = GameController.GetInstance();
		soundManager = SoundManager.GetInstance();
		
		TextMesh t = GetComponentInChildren<TextMesh>();
		t.font.material.color = Color.white;
		
		mSelfIllumShader = Shader.Find ("Self-Illumin/Diffuse");
		
		// getNumberOfMedal returns 0 to 3: 0 shows the incomplete texture, 1 bronze, 2 silver and
		// 3 gold.
		switch(MenuController.GetInstance().getNumberOfMedal(int.Parse(world), int.Parse(level))){
			case 0: GetComponentInChildren<Renderer>().material.mainTexture =  textureIncomplete; break;
			case 1: GetComponentInChildren<Renderer>().material.mainTexture =  textureBronze; break;
			case 2: GetComponentInChildren<Renderer>().material.mainTexture =  textureSilver; break;
			case 3: GetComponentInChildren<Renderer>().material.mainTexture =  textureGold; break;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            if (collider.Raycast(ray, out hit, 100)) {
				// CHEAT_MODE skips the unlock check; before playing, the extra-challenge and
				// came-from-records flags in GameController are cleared.
				if(isUnlock() || GameController.CHEAT_MODE){
					SoundManager.GetInstance().PlaySfxOneShot(SoundManager.SFX_BUTTON_SELECTED);
					gameController.setExtraChallenge(false);
					gameController.setCameFromRecords(false);
					gameController.PlayLevel(world, level);
				}else{
					Debug.Log("Level travado");
				}
			}
		}
	}
	
	void OnGUI(){
	}



	/// <summary>
	/// A level is open when the previous level's saved time is positive and no more than its
	/// index-2 limit, e.g. World02-Level04 checks World02-Level03-score against LEVELS_TIME[1,2,2].
	/// </summary>
	private bool isUnlock(){
		bool retValue = false;
		
		int level = int.Parse(this.level);
		int world = int.Parse(this.world);
		
		float previousLevelScore = PlayerPrefs.GetFloat(string.Format("World{0:D2}-Level{1:D2}-score", world, level-1));
		// World 1 level 1 is always open; world 2 level 1 checks the last level of world 1
		// instead.
		if(world == 1 && level == 1){
			retValue = true;
		}else if(world == 2 && level == 1) {
			previousLevelScore = PlayerPrefs.GetFloat("World01-Level10-score");
			if(previousLevelScore > 0){
				retValue = previousLevelScore <= Constants.LEVELS_TIME[0,9,2];
			}
	
		}else{
			if(previousLevelScore > 0){
				retValue = previousLevelScore <= Constants.LEVELS_TIME[world-1,level-2,2];  		
			}
		}
		return retValue;
	}
}
