// Stands in for the SwipeControlXY swipe-input script: a drag of the mouse (or a touch, which moves the mouse as on a device)
// inside the active area moves the value one step for each pxDistBetweenValues pixels; smoothValue follows it. Only what MenuHelp calls.
using UnityEngine;

public class SwipeControlXY : MonoBehaviour
{
	public Vector2 pxDistBetweenValues;
	public Vector2 maxValue;
	public Vector2 smoothValue;
	public Matrix4x4 matrix = Matrix4x4.identity;
	public Rect activeArea;

	private Vector2 value, dragStart, valueAtStart;
	private bool dragging;

	public void SetActiveArea(Rect area)
	{
		activeArea = area;
	}

	// The edge rects only bounce the value at its ends, which this stand-in does not do.
	public void CalculateEdgeRectsFromActiveArea(Rect area)
	{
	}

	public void Setup()
	{
		value = smoothValue = new Vector2(0, 0);
	}

	private void Update()
	{
		Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(activeArea.x, activeArea.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(activeArea.x + activeArea.width, activeArea.y + activeArea.height, 0));
			dragging = new Rect(a.x, a.y, b.x - a.x, b.y - a.y).Contains(mouse);
			dragStart = mouse;
			valueAtStart = value;
		}
		if (dragging && Input.GetMouseButton(0))
		{
			value.x = Step(valueAtStart.x, dragStart.x - mouse.x, pxDistBetweenValues.x, maxValue.x);
			value.y = Step(valueAtStart.y, dragStart.y - mouse.y, pxDistBetweenValues.y, maxValue.y);
		}
		smoothValue.x = Mathf.MoveTowards(smoothValue.x, value.x, 0.2f);
		smoothValue.y = Mathf.MoveTowards(smoothValue.y, value.y, 0.2f);
	}

	private static float Step(float start, float pixels, float pxPerValue, float max)
	{
		float steps = pxPerValue > 0 ? (int)(pixels / pxPerValue) : 0;
		return System.Math.Clamp(start + steps, 0, max);
	}
}
