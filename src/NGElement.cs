/*
 * Base of a tree of GUI elements, each with a texture, an anchor layout and an offset rect.
 * Positions are resolved on every call by walking up through parent.GetPosition to the screen
 * area, so moving a parent moves its children. Draw renders an element and then its children
 * recursively; subclasses replace DrawMe.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGElement{
	protected Texture texture;
	
	public NG.NGGUI.LAYOUT layout;
	public Rect rect;
	protected NGElement parent;
	public List<NGElement> childs;
	protected bool show = true;

	public string tag;

	public NGElement(){}

	public NGElement(NG.NGGUI.LAYOUT layout, Rect rect, string textureName = null, bool debug = false){
		this.layout = layout;
		this.rect = rect;
		childs = new List<NGElement>();
		
		if(textureName != null)
		{
			texture = (Texture2D)Resources.Load(textureName, typeof(Texture2D));

			// A width of 0 means use the texture size, and both width and height are then taken
			// from the texture.
			if(this.rect.width == 0){
				this.rect.width = texture.width;
				this.rect.height = texture.height;

				if(debug == true){
					Debug.Log("this.rect.width = " + this.rect.width);
				}
			}
		}
	}
	
	public virtual void Show(bool show){
		this.show = show;
	}

	public NGElement Add(NGElement element){
		childs.Add(element);
		// Returns the child so calls can be chained; the child's position becomes relative to this
		// element.
		element.parent = this;
		
		return element;
	}
	
	/// <summary>
	/// Show(false) only stops DrawMe, so children are still drawn.
	/// </summary>
	public void Draw(bool showLog = false){
		DrawMe(showLog);
		DrawChils();
	}

	public void ChangePosition(NG.NGGUI.LAYOUT layout, Rect rect){
		this.layout = layout;
		this.rect = rect;
	}

	public void ChangeTexture(Texture texture){
		this.texture = texture;
	}

	public void ChangeImage(string imagename){
		texture = (Texture2D)Resources.Load(imagename, typeof(Texture2D));
	}

	public Rect GetPosition(Rect r)
	{
		if(parent == null){
			//기본 disign size기준 (ios 960x640**devicewidth)
			return NG.NGGUI.Layout(NG.NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, Screen.width / NGG.GetRatio(), Screen.height / NGG.GetRatio()), layout, r);
		}
		else{
			// Example: a parent at (100, 50, 400, 300) and a CC child of size 100 by 50 with zero
			// offset resolve to (250, 175, 100, 50).
			return NG.NGGUI.Layout(NG.NGGUI.LAYOUT.LayoutLT, parent.GetPosition(), layout, r);
		}
	}

	public Rect GetPosition()
	{
		if(parent == null){
			//기본 disign size기준 (ios 960x640**devicewidth)
			return NG.NGGUI.Layout(NG.NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, Screen.width / NGG.GetRatio(), Screen.height / NGG.GetRatio()), layout, rect);
		}
		else{
			return NG.NGGUI.Layout(NG.NGGUI.LAYOUT.LayoutLT, parent.GetPosition(), layout, rect);
		}
	}

	public virtual void DrawChils(){
		if(childs.Count <= 0){
			return;
		}

		// Children are drawn from the last added to the first.
		for(int i=childs.Count-1;0<=i;i--){
			NGElement element = childs[i];
			element.Draw();
		}
	}

	public virtual void DrawMe(bool showLog = false){
		if(show == false){
			return;
		}

		if(texture == null){
			return;
		}

		NGG.DrawTextureRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(), texture, false);
	}
}
