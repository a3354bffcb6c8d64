// Stands in for Unity's SepiaToneEffect image effect: a script on the level's camera that the pause popup switches off; nothing is rendered.
using UnityEngine;

public class SepiaToneEffect : MonoBehaviour
{
}
