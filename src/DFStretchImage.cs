/*
 * Draws a framed box from nine textures: one-pixel corners, one-pixel edges stretched along the
 * border, and a center filling the rest of the draw rect. The textures are passed in directly or
 * built as 1x1 solid colors; entries 0 to 2 are the top row from left to right, 3 to 5 the middle
 * row, and 6 to 8 the bottom row.
 */
using UnityEngine;

public class DFStretchImage : DFImage
{
	Texture[] textures;

	public DFStretchImage(DFGUI.LayOut layout, Rect rect, Texture[] textures, delClicked function = null) : base(layout, rect, string.Empty, function)
	{
		// With fewer than nine entries, textures stays null and DrawMe draws nothing.
		if(textures.Length < 9)
		{
			Debug.LogError("Must need 9 textures.");
			return;
		}

		this.textures = textures;
	}

	public DFStretchImage(DFGUI.LayOut layout, Rect rect, Color[] colors, delClicked function = null) : base(layout, rect, string.Empty, function)
	{
		if(colors.Length < 9)
		{
			Debug.LogError("Must need 9 colors.");
			return;
		}

		textures = new Texture[9];
		for(int i = 0; i < 9; i++)
		{
			// Each 1x1 texture holds one color, and Apply uploads that pixel before the texture is
			// drawn.
			textures[i] = new Texture2D(1, 1);
			(textures[i] as Texture2D).SetPixel(0, 0, colors[i]);
			(textures[i] as Texture2D).Apply();
		}
	}

	protected override void DrawMe ()
	{
		if(show == false)
			return;

		if(textures != null && 9 <= textures.Length)
		{
			// For a 100x40 rect at (10,20), the corners sit at x 10 and 109 and at y 20 and 59.
			// The top and bottom edges span x 11 to 108, and the side edges and center span y 21
			// to 58.
			Rect rtImg = GetDrawRect();
			GUI.DrawTexture(new Rect(rtImg.x, rtImg.y, 1, 1), textures[0]);
			GUI.DrawTexture(new Rect(rtImg.x + 1, rtImg.y, rtImg.width - 2, 1), textures[1]);
			GUI.DrawTexture(new Rect(rtImg.x + rtImg.width - 1, rtImg.y, 1, 1), textures[2]);
			GUI.DrawTexture(new Rect(rtImg.x, rtImg.y + 1, 1, rtImg.height - 2), textures[3]);
			GUI.DrawTexture(new Rect(rtImg.x + 1, rtImg.y + 1, rtImg.width - 2, rtImg.height - 2), textures[4]);
			GUI.DrawTexture(new Rect(rtImg.x + rtImg.width - 1, rtImg.y + 1, 1, rtImg.height - 2), textures[5]);
			GUI.DrawTexture(new Rect(rtImg.x, rtImg.y + rtImg.height - 1, 1, 1), textures[6]);
			GUI.DrawTexture(new Rect(rtImg.x + 1, rtImg.y + rtImg.height - 1, rtImg.width - 2, 1), textures[7]);
			GUI.DrawTexture(new Rect(rtImg.x + rtImg.width - 1, rtImg.y + rtImg.height - 1, 1, 1), textures[8]);

			if(showDebug)
			{
				Debug.Log("DrawMe : GetDrawRect() = " + GetDrawRect());
				Debug.Log("DrawMe : rect = " + rect);
			}
		}
	}
}
