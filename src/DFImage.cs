using UnityEngine;

/// <summary>
/// Plain image, drawn as DFElement draws it.
/// </summary>
public class DFImage : DFElement
{
	public DFImage(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function = null) : base(layout, rect, imageName, function)
	{
	}
}
