/*
 * A back button: a left-click release whose ray hits its collider within 1200 units swaps in
 * selectedTexture, then either hides the popup tagged ConfirmationPopup or loads previousScene.
 */
using UnityEngine;

public class MenuBackBehaviour : MonoBehaviour {
	public Texture2D selectedTexture;
	public string previousScene;
	public bool confirmationButton = false;
	
	// Use this for initialization
	void Start () {
		TextMesh t = GetComponentInChildren<TextMesh>();
		t.font.material.color = Color.black;
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
			RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (collider.Raycast(ray, out hit, 1200)) {
				renderer.material.mainTexture = selectedTexture;
				// With confirmationButton set, the click closes the popup instead of leaving the
				// scene.
				if(confirmationButton){
					GameObject.FindGameObjectWithTag("ConfirmationPopup").GetComponent<ConfirmationPopup>().Hide();
				}else{
					Application.LoadLevel(previousScene);
				}
			}
		}
	}
}
