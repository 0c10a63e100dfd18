/*
 * A button with on and off textures sharing one clickable area. Clicking flips the state and then
 * calls the delegate, so a handler sees the new state through IsOn. Without a delegate, clicks do
 * not change the state.
 */
using UnityEngine;
using NG;

public class NGToggleButton : NGButton {
	private string onTextureName;
	private string offTextureName;
	
	Texture txOff;
	
	/// <summary>
	/// New buttons start On and draw the on texture.
	/// </summary>
	bool clicked = true;

	public bool showtest;

	public NGToggleButton() {
	}

	public NGToggleButton(NGGUI.LAYOUT layout, Rect rect, string onTextureName, string offTextureName, delegateResult function = null, bool debug = false) 
		: base(layout, rect, onTextureName, function, debug) {
		
		this.layout = layout;
		
		txOff = (Texture2D)Resources.Load(offTextureName, typeof(Texture2D));
		// The delegate is stored again after the base constructor.
		this.function = function;
	}
	
	public NGToggleButton(NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string onTextureName, string offTextureName, delegateResult function) 
		: base(layout, rect, rtArea, onTextureName, function) {
		
		this.layout = layout;
		
		txOff = (Texture2D)Resources.Load(offTextureName, typeof(Texture2D));
		
		this.function = function;
	}
	
	public void On() {	
		clicked = true;
	}
	
	public void Off() {
		clicked = false;
	}
	
	public bool IsOn() {
		return clicked;
	}
	
	public override void DrawMe(bool showLog = false) {
		
		if(clicked) {
			// The drawn rect and the hit area rtArea are both laid out from the top-left.
			if(NGG.ButtonRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(), GetPosition(rtArea), texture, true)) {
				if(function != null) {
					// The state flips before the callback. Under NGTab, its handler runs next and
					// sets this button back On and the others Off, so a selected tab cannot turn
					// itself off.
					Off();
					function(this);
				}
			}
		}
		else {
			if(NGG.ButtonRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(), GetPosition(rtArea), txOff, true)) {
				if(function != null) {
					On();
					function(this);
				}
			}
		}
	}
}
