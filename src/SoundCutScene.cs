/*
 * Restarts background music when the scene starts: stops every track, then loops bgmId.
 */
using UnityEngine;

public class SoundCutScene : MonoBehaviour 
{
	public int bgmId;
	
	void Start () 
	{
		SoundManager.GetInstance().StopBGM();
		SoundManager.GetInstance().PlayBGM(bgmId, true);
	}
	void Update () 
	{

	}
}
