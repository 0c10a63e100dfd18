using UnityEngine;

/// <summary>
/// Image that calls its function when touched: with Phase.Click on a release inside its rect after a
/// touch began inside it, with Phase.Press as soon as a touch begins inside it.
/// </summary>
public class DFButton : DFElement
{
	public enum Phase
	{
		Click,
		Press
	}

	protected Phase phase;

	public DFButton(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function, Phase phase = Phase.Click) : base(layout, rect, imageName, function)
	{
		this.phase = phase;
	}

	public DFButton(DFGUI.LayOut layout, Rect rect, Texture texture, delClicked function, Phase phase = Phase.Click) : base(layout, rect, texture, function)
	{
		this.phase = phase;
	}

	protected override bool UpdateMe()
	{
		bool inside = false;

		for(int i = 0; i < DFInput.GetCount(); i++)
		{
			DFTouch touch = DFInput.GetTouch(i);
			bool touchInside = rtDraw.Contains(touch.position);

			if(touch.phase == DFTouch.TouchPhase.Began && touchInside)
			{
				bMouseDown = true;
				if(phase == Phase.Press)
					Clicked();
			}

			// A release anywhere ends the press, so a later touch that only ends inside does not click.
			if(touch.phase == DFTouch.TouchPhase.Ended)
			{
				if(touchInside && phase == Phase.Click && bMouseDown)
					Clicked();

				bMouseDown = false;
			}

			if(touchInside)
				inside = true;
		}

		return inside;
	}
}
