/*
 * A text element drawn with its GUIStyle at its laid-out position while show is set.
 */
using UnityEngine;
using NG;

public class NGLabel : NGElement {

	public Rect rtArea;
	protected Texture textureDisable;
	
	public NGLabel(NGGUI.LAYOUT layout, Rect rect, string text, GUIStyle gs, bool debug = false)
		: base(layout, rect, string.Empty, debug) {
	
		// rtArea starts equal to the element's rect and is only logged here.
		this.rtArea = this.rect;
		this.text = text;
		this.gs = gs;
	}
	
	public override void DrawMe(bool showLog = false) {
		if(!show)
			return;
		
		if(showLog) {
			Debug.Log("rect = " + rect.ToString());
			Debug.Log("rtArea = " + rtArea.ToString());
		}
		
		// Label is used rather than LabelRatio, so text position and size are not scaled by NGG's
		// ratio.
		NGG.Label(NGGUI.LAYOUT.LayoutLT, GetPosition(), text, gs);
	}
	
	private string text;
	private GUIStyle gs;
}
