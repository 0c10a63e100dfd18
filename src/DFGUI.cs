using UnityEngine;

/// <summary>
/// Anchors of the DF widgets, in row order (top row, middle row, bottom row; left, centre, right in
/// each), so layout % 3 is the column and layout / 3 the row. Left and top anchors offset rect.x
/// and rect.y from the left and top edges, right and bottom ones from the right and bottom edges,
/// and centred ones from the centre, as NG's LAYOUT does.
/// </summary>
public class DFGUI
{
	public enum LayOut
	{
		LeftTop,
		Top,
		RightTop,
		Left,
		Center,
		Right,
		LeftBottom,
		Bottom,
		RightBottom
	}
}
