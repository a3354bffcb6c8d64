/*
 * Menu button that acts only on a release over its collider within 1200 units: it plays the button
 * sound, shows selectedTexture and loads nextScene.
 */
using UnityEngine;

public class MenuSelection : MonoBehaviour 
{
	public string nextScene;
  	public Texture2D selectedTexture;
	public Texture2D normalTexture;
	
	
	
	
	private MenuController menuController;
	
	void Start()
	{
		menuController = MenuController.GetInstance();
		TextMesh mesh = GetComponentInChildren<TextMesh>();
		mesh.font.material.color = Color.black;
	}

    void Update()
	{
		if(Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit rcHit;
			
			if (collider.Raycast(ray, out rcHit, 1200))	
			{
				SoundManager.GetInstance().PlaySfxOneShot(SoundManager.SFX_BUTTON_SELECTED);
				renderer.material.mainTexture = selectedTexture;
            
				
				// "CutScene1-1" is shown only the first time. An unset flag reads as 0, which
				// equals Constants.FALSE, so the cutscene loads and the flag is saved as TRUE.
				// After that, the tap goes to LevelMap02 if galaxy 2 is unlocked, otherwise to
				// LevelMap01.
				if(nextScene.Equals("CutScene1-1") ){
					if(PlayerPrefs.GetInt(Constants.SAVE_CUTSCENE01_VIEWED) == Constants.FALSE)
	                {
	                  Application.LoadLevel(nextScene);  
	                  PlayerPrefs.SetInt(Constants.SAVE_CUTSCENE01_VIEWED, Constants.TRUE); 
	                  PlayerPrefs.Save();
	                  return;
	                }
					
					if(Util.isGalaxyUnlock(2))
						Application.LoadLevel("LevelMap02"); 
					else
						Application.LoadLevel("LevelMap01"); 
					return;
				}
				Application.LoadLevel(nextScene);	
			}
		}

	}
}
