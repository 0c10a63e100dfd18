/*
 * Shows a text string over an optional background image that also acts as a button calling
 * function, masking the text when pw is set.
 */
using UnityEngine;

public class NGEdit : NGElement{
	public delegate void delegateResult(NGElement element);
	public delegateResult function;
	private string text;
	private GUIStyle gs;
	private bool pw;
	
	public NGEdit(NG.NGGUI.LAYOUT layout, Rect rect, string textureName, string text, GUIStyle gs, delegateResult function = null, bool pw = false, bool debug = false) : base(layout, rect, textureName, debug){
		this.function = function;
		this.text = text;
		this.gs = gs;
		this.pw = pw;
	}

	public void ChangeText(string text){
		this.text = text;
	}

	public string GetText(){
		return text;
	}
	
	public override void DrawMe (bool showLog = false){
		if(show == false){
			return;
		}
		
		if(texture != null)
		{
			NGG.DrawTextureRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(), texture, false);
			if(NGG.ButtonRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(), null) && function != null){
				function(this);
			}
		}
	
		// Works on a copy, so scaling the font by NGG.GetRatio each frame never changes the shared
		// gs.
		GUIStyle cgs = new GUIStyle(gs);
		float ratio = NGG.GetRatio();
		cgs.fontSize = (int)(gs.fontSize*ratio);
		string txt = text;
		if(pw == true){
			txt = string.Empty;
			// Masks one star per character, so 'abc' shows as '***'.
			for(int i=0;i<text.Length;i++){
				txt += "*";
			}
		}
		// The text is inset 20 by 14 design units, scaled by the same ratio.
		NGG.LabelRatio(NG.NGGUI.LAYOUT.LayoutLT, new Rect(GetPosition().x+20*ratio, GetPosition().y+14*ratio, GetPosition().width, GetPosition().height), txt, cgs);
	}
}
