/*
 * Only holds a static bgmId shared by all instances; Start and Update are empty.
 */
using UnityEngine;

public class SoundSelection : MonoBehaviour 
{
	public static int bgmId;
	void Start () 
	{
	}
	void Update () 
	{
	}
}
