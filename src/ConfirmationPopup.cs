using UnityEngine;

public class ConfirmationPopup : MonoBehaviour {

	private Vector3 originalPos;
	
	// Use this for initialization
	void Start () {
		// The position is captured before the first Hide, so Show can put the popup back exactly
		// where it started.
		originalPos = gameObject.transform.position;
		Hide();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Hide(){
		gameObject.transform.Translate(0, -1000, 0);
	}

	public void Show(){
		gameObject.transform.position = originalPos;
	}
}
