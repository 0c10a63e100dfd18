using UnityEngine;

/// <summary>
/// Shows the texture stretched to rtCrop's size with its top-left corner at (rtCrop.x, rtCrop.y)
/// inside rect, clipped to rect: a crop at (-50, -20) shows the stretched map from its point
/// (50, 20) on. Children are laid out inside rect as usual and are not clipped.
/// </summary>
public class DFCropElement : DFElement
{
	Rect rtCrop;

	public DFCropElement(DFGUI.LayOut layout, Rect rect, Rect rtCrop, Texture texture) : base(layout, rect, texture)
	{
		this.rtCrop = rtCrop;
	}

	public void ChangeCropRect(Rect rtCrop)
	{
		this.rtCrop = rtCrop;
	}

	protected override void DrawMe()
	{
		if(show == false || texture == null)
			return;

		// Inside the group, rects are relative to its corner and drawing outside it is cut off.
		GUI.BeginGroup(GetDrawRect());
		GUI.DrawTexture(new Rect(rtCrop.x, rtCrop.y, rtCrop.width, rtCrop.height), texture);
		GUI.EndGroup();
	}
}
