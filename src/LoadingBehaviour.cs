/*
 * Runs the loading screen: Awake shows a tip chosen from a '#'-separated text asset, and Update
 * waits until minimumLoadingTime has passed before starting an async load of the scene named in
 * MenuController. loadingStarted makes the load start only once, and keepLoading suppresses it so
 * the screen stays up.
 */
using UnityEngine;
using System.IO;

public class LoadingBehaviour : MonoBehaviour {
	public bool keepLoading = false;
	public float minimumLoadingTime;
	public TextAsset tips;

	// Use this for initialization
	void Start () {
		loadingStarted = false;
	}

	void Awake () {
		Debug.Log("awake");
		// The first five levels of world 1 get fixed tips 0 to 4, so the asset needs at least five
		// entries; other scenes get a random one.
		string [] tips = this.tips.text.Split('#');
		GameObject tipObject = GameObject.FindGameObjectWithTag("TipText");

		string sceneToLoad = MenuController.GetInstance().GetSceneToLoad();


		// A null scene name becomes empty, so the Equals checks below run and a random tip is
		// chosen.
		sceneToLoad = sceneToLoad == null ? string.Empty : sceneToLoad;

		timer = 0;
		string tip = string.Empty;
		if (sceneToLoad.Equals("World01-Level01")) {
			tip = tips[0];
		} else if(sceneToLoad.Equals("World01-Level02")) {
			tip = tips[1];
		} else if (sceneToLoad.Equals("World01-Level03")) {
			tip = tips[2];
		} else if (sceneToLoad.Equals("World01-Level04")) {
			tip = tips[3];
		} else if (sceneToLoad.Equals("World01-Level05")) {
			tip = tips[4];
		} else {
			tip = tips[(int)(Random.value * tips.Length)];
		}

		tipObject.GetComponent<TextMesh>().renderer.material.color = Color.white;
		tipObject.GetComponent<TextMesh>().text = tip;

		
		
	}
	
	// Update is called once per frame
	void Update () {
		// timer starts at 0 in Awake; the load begins on the first frame after it exceeds
		// minimumLoadingTime.
		if(!loadingStarted && timer > minimumLoadingTime){
			LoadLevel();
			loadingStarted = true;
		}
		timer += Time.deltaTime;
		
	}
	
	void LoadLevel(){
		if(!keepLoading){
			string sceneToLoad = MenuController.GetInstance().GetSceneToLoad();
			Application.LoadLevelAsync(sceneToLoad);
		}
	}
	
	void ReadFile(string file) {
		
		
		if (File.Exists(file)) {
			StreamReader sr = File.OpenText(file);
			string text = sr.ReadLine();
			while(text != null){
				Debug.Log(text);
				text = sr.ReadLine();
			}
		}else{
			Debug.Log("Could not Open the file: " + file + " for reading.");
			return;
		}
	}

	private float timer;

	private bool loadingStarted;

}
