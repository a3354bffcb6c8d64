/*
 * Base menu button: pressing over its collider swaps in selectedTexture. Releasing over it plays
 * the button sound and runs one action, picked by the flags in this order: show the confirmation
 * popup, clear data and hide that popup, or open nextScene.
 */
using UnityEngine;

public class MenuNextBehaviour : MonoBehaviour 
{
	public string nextScene;
	public bool showLoading = false;
	public bool resetData = false;
	public bool confirmationButton = false;
  	public Texture2D selectedTexture;
	
	void Start()
	{
		TextMesh mesh = GetComponentInChildren<TextMesh>();
		mesh.font.material.color = Color.black;
	}

    void Update()
	{
		if (Input.GetMouseButtonDown(0))    // if left button pressed...
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit rcHit;	
			
			// The raycast is limited to 2000 units; a release anywhere else does nothing.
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
				if (resetData)
				{
					GameObject go = GameObject.FindGameObjectWithTag("ConfirmationPopup");
					go.GetComponent<ConfirmationPopup>().Show();
				}
				else if (confirmationButton)
				{
					MenuController.GetInstance().clearData ();
					GameObject go = GameObject.FindGameObjectWithTag("ConfirmationPopup");
					go.GetComponent<ConfirmationPopup>().Hide();
				}
				else if (nextScene != null && !nextScene.Equals(string.Empty))
				{
					if (showLoading)
					{
						// The scene name sets GameController's extra-challenge and
						// came-from-records flags only on the showLoading path.
						if(  nextScene.StartsWith("Extra-Level")  )
						{
							GameController.GetInstance().setCameFromRecords(false);
							GameController.GetInstance().setExtraChallenge(true);
							
						}
						else if ( nextScene.StartsWith("World"))
						{
							// A name like "World01-Level03" splits into "World01" and "Level03",
							// and Substring(5) passes "01" and "03" to PlayLevel. That call starts
							// the level itself, so the method returns before LoadScene. World
							// names of any other shape fall through to LoadScene.
							string[] data = nextScene.Split('-');
							if( data.Length == 2 && data[1].StartsWith("Level"))
							{

								GameController.GetInstance().setExtraChallenge(false);
								GameController.GetInstance().setCameFromRecords(true);
								GameController.GetInstance().PlayLevel( data[0].Substring(5), data[1].Substring(5) );        
								return;
								
							}
						}
						MenuController.GetInstance().LoadScene(nextScene);
					}
					else
					{
						Application.LoadLevel(nextScene);	
					}
				}
				
			} 
		}
	}
}
