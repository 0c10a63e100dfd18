/*
 * An image element that can be hidden permanently or blink with fixed on and off durations,
 * advancing its own clock by Time.deltaTime on each drawn frame.
 */
using UnityEngine;
using NG;

public class NGImage : NGElement {

	private bool hide = false;
	
	private float playTime;
	private float blinkOnTime;
	private float blinkOffTime;
	
	public NGImage(NGGUI.LAYOUT layout, Rect rect, string textureName = null, float blinkOnTime = 0, float blinkOffTime = 0)
		: base(layout, rect, textureName, false) {
		
		this.blinkOnTime = blinkOnTime;
		this.blinkOffTime = blinkOffTime;
	}
	
	public void Hide() {
		hide = true;
	}
	
	public override void DrawMe(bool showLog = false) {
		if(hide)
			return;
	
		if(texture == null)
			return;
		
		// t is the fractional position in the current on+off cycle. With on 1 and off 0.5,
		// playTime 2.5 gives t 0.667, above the 0.333 threshold, so the image shows. Each cycle
		// starts in its off part.
		float t = (float)(playTime / (blinkOnTime + blinkOffTime)) - (int)(playTime / (blinkOnTime + blinkOffTime));
		bool on = blinkOffTime / (blinkOnTime + blinkOffTime) < t; 
		
		// With both durations zero the cycle math divides by zero, so this override keeps the
		// image always visible.
		if(blinkOnTime == 0 && blinkOffTime == 0)
			on = true;
		
		if(on)
			NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), texture);
		
		playTime += Time.deltaTime;
	}
}
