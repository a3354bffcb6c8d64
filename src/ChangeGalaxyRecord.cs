/*
 * A menu button that, when a tap is released over its collider, plays the button sound and opens
 * the records scene of galaxy nextGalaxy. It goes through MenuController when the inherited
 * showLoading is set and loads the level directly otherwise. The pressed texture is applied on
 * both press and release.
 */
using UnityEngine;

public class ChangeGalaxyRecord : MenuNextBehaviour {

	public int nextGalaxy = 2;
	public string sceneName = "Records-World";
	
	// Use this for initialization
	void Start () {
		if( Util.isGalaxyUnlock(nextGalaxy) )
		{
			
		}
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))    // if left button pressed...
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit rcHit;	
			
			if (collider.Raycast(ray, out rcHit, 2000))	
			{
				renderer.material.mainTexture = selectedTexture;
				
			} 
		}	
		if(Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit rcHit;
			
			if (collider.Raycast(ray, out rcHit, 2000))	
			{
				renderer.material.mainTexture = selectedTexture;
				
				SoundManager.GetInstance().PlaySfxOneShot(SoundManager.SFX_BUTTON_SELECTED);
				//trocar galaxia
				if (showLoading)
				{
					// D2 pads the number to two digits, so nextGalaxy 2 with the default sceneName
					// gives "Records-World02".
					MenuController.GetInstance().LoadScene(sceneName + nextGalaxy.ToString("D2"));
				}
				else
				{
					Application.LoadLevel(sceneName + nextGalaxy.ToString("D2"));	
				}
			} 
		}
	}
}
