/*
 * Draws a clickable GUI element that calls a delegate with itself when pressed, with a click area
 * that can differ from the drawn rect and an optional texture for the disabled state.
 */
using UnityEngine;

public class NGButton : NGElement{
	public delegate void delegateResult(NGElement element);
	public delegateResult function;
	public Rect rtArea;
	protected Texture textureDisable;
	protected bool enable = true;

	public NGButton(){}
	public NGButton(NG.NGGUI.LAYOUT layout, Rect rect, string textureName, delegateResult function, bool debug = false) : base(layout, rect, textureName, debug){
		this.function = function;
		// The click area copies rect after the base constructor may have filled its size from the
		// texture.
		this.rtArea = this.rect;
	}
	public NGButton(NG.NGGUI.LAYOUT layout, Rect rect, string textureName, string textureDisableName, delegateResult function, bool debug = false) : base(layout, rect, textureName, debug){
		this.function = function;
		this.rtArea = this.rect;

		textureDisable = (Texture2D)Resources.Load(textureDisableName, typeof(Texture2D));
	}
	public NGButton(NG.NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string textureName, delegateResult function) : base(layout, rect, textureName){
		this.function = function;
		this.rtArea = rtArea;
	}

	public override void DrawMe (bool showLog = false){
		if(show == false){
			return;
		}

		if(showLog == true){
			Debug.Log("rect = " + rect.ToString());
			Debug.Log("rtArea = " + rtArea.ToString());			
		}

		if(enable){
			NGG.DrawTextureRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(), texture, false);
			// The click area is positioned with this element's own layout and parent, in the same
			// way as the drawn rect.
			if(NGG.ButtonRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(rtArea), null) && function != null && enable){
				function(this);
			}
		}
		else{
			NGG.DrawTextureRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(), textureDisable, false);
			// The button is still checked here, but the enable test keeps function from running
			// while disabled.
			if(NGG.ButtonRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(rtArea), null) && function != null && enable){
				function(this);
			}
		}
	}

	public void Enable(bool enable){
		this.enable = enable;
	}
}
