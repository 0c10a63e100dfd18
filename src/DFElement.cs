using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base of the DF widgets: a texture laid out by its anchor inside its parent's draw rect (the
/// screen for an element without a parent) and turned by its angle around its centre. Draw
/// updates and draws it, then its children in the order they were added, over it.
/// </summary>
public class DFElement
{
	public delegate void delClicked(DFElement element);

	protected bool show = true;
	protected bool showDebug = false;
	protected Rect rect;
	protected Rect rtDraw;
	protected Texture texture;
	protected bool bMouseDown = false;

	DFGUI.LayOut layout;
	delClicked function;
	float angle = 0;
	DFElement parent;
	List<DFElement> childs = new List<DFElement>();

	/// <summary>
	/// An empty or null imageName loads nothing, leaving the element without a texture.
	/// </summary>
	public DFElement(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function = null)
	{
		this.layout = layout;
		this.rect = rect;
		this.function = function;

		if(string.IsNullOrEmpty(imageName) == false)
			texture = Resources.Load(imageName) as Texture;
	}

	public DFElement(DFGUI.LayOut layout, Rect rect, Texture texture, delClicked function = null)
	{
		this.layout = layout;
		this.rect = rect;
		this.texture = texture;
		this.function = function;
	}

	public DFElement Add(DFElement child)
	{
		child.parent = this;
		childs.Add(child);

		return child;
	}

	public void Remove(DFElement child)
	{
		childs.Remove(child);
	}

	/// <summary>
	/// Degrees, clockwise on screen.
	/// </summary>
	public void SetAngle(float angle)
	{
		this.angle = angle;
	}

	public void SetRect(Rect rect)
	{
		this.rect = rect;
	}

	/// <summary>
	/// Called from OnGUI. rtDraw is set before UpdateMe, so input is tested against this frame's
	/// rect.
	/// </summary>
	public void Draw()
	{
		rtDraw = GetDrawRect();
		UpdateMe();
		DrawMe();

		for(int i = 0; i < childs.Count; i++)
			childs[i].Draw();
	}

	/// <summary>
	/// A RightBottom element at (10, 20, 100, 40) on a 800x600 screen is drawn at (690, 540, 100, 40).
	/// </summary>
	protected Rect GetDrawRect()
	{
		Rect area = (parent == null) ? new Rect(0, 0, Screen.width, Screen.height) : parent.GetDrawRect();
		int column = (int)layout % 3;
		int row = (int)layout / 3;

		float x = (column == 0) ? rect.x : (column == 1) ? (area.width - rect.width) * 0.5f + rect.x : area.width - rect.width - rect.x;
		float y = (row == 0) ? rect.y : (row == 1) ? (area.height - rect.height) * 0.5f + rect.y : area.height - rect.height - rect.y;

		return new Rect(area.x + x, area.y + y, rect.width, rect.height);
	}

	protected virtual void DrawMe()
	{
		if(show == false || texture == null)
			return;

		Rect rt = GetDrawRect();
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle, new Vector2(rt.x + rt.width * 0.5f, rt.y + rt.height * 0.5f));
		GUI.DrawTexture(rt, texture);
		GUI.matrix = matrix;

		if(showDebug)
			Debug.Log("DFElement::DrawMe : GetDrawRect() = " + rt);
	}

	/// <summary>
	/// Returns true when the element took the input this frame; the base takes none.
	/// </summary>
	protected virtual bool UpdateMe()
	{
		return false;
	}

	protected virtual void Clicked()
	{
		if(function != null)
			function(this);
	}
}
