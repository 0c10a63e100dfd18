/*
 * A button that flips its enabled flag on each completed tap and shows disableTexture while off,
 * falling back to the normal texture when there is none. UpdateMe tracks a press that begins
 * inside the draw rect and, when it is released inside, toggles the flag and calls the base click.
 */
using UnityEngine;

public class DFToggleButton : DFButton
{
	public bool enabled = true;
	Texture disableTexture;
	
	public DFToggleButton(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function = null, Phase phase = Phase.Click) : base(layout, rect, imageName, function, phase)
	{
		this.phase = phase;
	}

	public DFToggleButton(DFGUI.LayOut layout, Rect rect, Texture texture, Texture disableTexture, delClicked function = null, Phase phase = Phase.Click) : base(layout, rect, texture, function, phase)
	{
		this.phase = phase;
		this.disableTexture = disableTexture;
	}

	public DFToggleButton(DFGUI.LayOut layout, Rect rect, string imageName, string disableImageName, delClicked function = null, Phase phase = Phase.Click) : base(layout, rect, imageName, function, phase)
	{
		this.phase = phase;
		disableTexture = (Texture2D)Resources.Load(disableImageName);
	}

	protected override void DrawMe ()
	{
		if(show == false)
			return;

		if(enabled == false && disableTexture != null)
			GUI.DrawTexture(GetDrawRect(), disableTexture);
		else
			GUI.DrawTexture(GetDrawRect(), texture);
	}

	protected override bool UpdateMe()
	{
		for(int i = 0; i < DFInput.GetCount(); i++)
		{
			DFTouch touch = DFInput.GetTouch(i);
			if(rtDraw.Contains(touch.position))
			{
				if(touch.phase == DFTouch.TouchPhase.Began)
					bMouseDown = true;

				if(touch.phase == DFTouch.TouchPhase.Ended)
				{
					// A click fires only after a Began was seen inside the rect, so a touch that
					// slides in and lifts does not toggle.
					if(phase == Phase.Click && bMouseDown)
						Clicked();

					bMouseDown = false;
					// Any release inside returns true at once, leaving the remaining touches
					// unchecked this frame.
					return true;
				}
			}
		}

		return false;
	}

	protected override void Clicked ()
	{
		// The flag flips before base.Clicked runs, so anything that call triggers reads the new
		// state.
		enabled = !enabled;
		base.Clicked ();
	}
}
