/*
 * Data only: an id string, which is "1" in the level layout.
 */
using UnityEngine;

public class PlanetBehaviour : MonoBehaviour {
	public string id;
}
