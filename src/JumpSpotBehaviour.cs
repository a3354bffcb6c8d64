/*
 * Data only: a target id, which the level layout sets to the planet's id "1".
 */
using UnityEngine;

public class JumpSpotBehaviour : MonoBehaviour {
	public string targetId;
}
