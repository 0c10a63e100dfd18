using UnityEngine;

/// <summary>
/// One touch: position in GUI coordinates (from the top-left corner, y down).
/// </summary>
public class DFTouch
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public Vector2 position;
	public TouchPhase phase;
}

/// <summary>
/// Touches for the DF widgets, read from the mouse as one touch: there is one while the left button
/// goes down, is held or comes up this frame, none otherwise. A held button is Moved.
/// </summary>
public class DFInput
{
	public static int GetCount()
	{
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0) || Input.GetMouseButton(0))
			return 1;

		return 0;
	}

	/// <summary>
	/// index is not used: the mouse is the only touch.
	/// </summary>
	public static DFTouch GetTouch(int index)
	{
		DFTouch touch = new DFTouch();
		touch.position = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

		if(Input.GetMouseButtonDown(0))
			touch.phase = DFTouch.TouchPhase.Began;
		else if(Input.GetMouseButtonUp(0))
			touch.phase = DFTouch.TouchPhase.Ended;
		else
			touch.phase = DFTouch.TouchPhase.Moved;

		return touch;
	}
}
