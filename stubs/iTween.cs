// Stands in for the iTween tween library: fades the alpha of a target's renderer colour over game time; only what StarBehaviour calls.
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Material material;
	private float from, to, duration, elapsed;

	// Fades the target's colour alpha to alpha over time seconds.
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.material = target.GetComponentInChildren<Renderer>().material;
		tween.from = tween.material.color.a;
		tween.to = alpha;
		tween.duration = time;
		tween.elapsed = 0;
		tween.enabled = true;
		tween.Update();
	}

	// Stops any fade on the target and shows it at alpha again, at once when time is 0.
	public static void FadeFrom(GameObject target, float alpha, float time)
	{
		FadeTo(target, alpha, time);
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		Color c = material.color;
		c.a = duration <= 0 || elapsed >= duration ? to : from + (to - from) * elapsed / duration;
		material.color = c;
		if (c.a == to) enabled = false;
	}
}
