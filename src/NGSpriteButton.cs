/*
 * An animated sprite that is also a button. An external caller drives Update(dt) to advance the
 * frame index, DrawMe draws the current frame and invokes the delegate on click, and hiding resets
 * the animation clock.
 */
using UnityEngine;
using NG;

public class NGSpriteButton : NGElement {

	protected int countImage;
	protected Texture[] txImages;
	
	protected float fps;
	protected int currIndex;
	protected float playTime;
	
	public delegate void delegateResult(NGElement element);
	public delegateResult function;
		
	public NGSpriteButton(NGGUI.LAYOUT layout, Rect rect, delegateResult function, string format, int count, float fps = 20)
		: base(layout, rect, null, false) {
		
		this.countImage = count;
		this.function = function;
		this.fps = fps;
		
		txImages = new Texture[count];
		RP3D.LoadTextures(txImages, format, count);
	}
	
	public override void Show(bool show) {
		this.show = show;
		
		if(!show) {
			// Hiding resets the clock, so the first Update after showing again starts from frame
			// 0.
			playTime = 0.0f;
		}
	}
	
	public override void DrawMe(bool showLog = false) {
		
		if(!show)
			return;
		
		NGG.DrawTextureRatio(layout, rect, CurrImage());
		
		if(NGG.ButtonRatio(layout, rect, CurrImage())) {
			function(this);
		}
	}
	
	public void Update(float dt) {
		if(!show)
			return;
		
		playTime += dt;
		// Frame index wraps over countImage. With fps 20, 8 frames and playTime 0.52, 10.4
		// truncates to 10 and 10 % 8 gives frame 2.
		currIndex = (int)(playTime * fps) % countImage;
	}
	
	protected Texture CurrImage() {
		return txImages[currIndex];
	}
}
