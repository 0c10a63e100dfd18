/*
 * Draws a time in centiseconds as mm:ss or mm:ss:cc from eleven textures named by format. Indices
 * 0 to 9 are digits and index 10 is the separator. Glyphs are laid left to right from the
 * element's laid-out position, each sized to its texture and followed by gap, then scaled through
 * NGG.DrawTextureRatio.
 */
using UnityEngine;
using NG;

public class NGTime : NGElement {
	
	private int centiSecond;
	
	private int gap;
	private Texture[] txNum;
	
	private bool showCentisecond = true;
	
	public NGTime(NGGUI.LAYOUT layout, Rect rect, string format, int centiSecond, int gap = 0, bool showCentisecond = true) : base(layout, rect, null, false) {
		
		this.centiSecond = centiSecond;
		this.gap = gap;
		
		this.showCentisecond = showCentisecond;
		
		// Eleven textures: format index 10 is the separator drawn between groups.
		txNum = new Texture[11];
		
		for(int i = 0; i <= 10; i++) {
			txNum[i] = (Texture2D)Resources.Load(string.Format(format, i), typeof(Texture2D));
		}
	}
	
	public void ChangeTime(int centiSecond) {
		this.centiSecond = centiSecond;
	}
	
	public override void DrawMe(bool showLog = false)  {
		
		// Example: 65432 centiseconds is 654 seconds, so min 10, sec 54, cen 32, drawn as
		// 10:54:32.
		int min = ((centiSecond / 100) / 60);
		int sec = ((centiSecond / 100) % 60);
		int cen = centiSecond % 100;
		
		Rect r = GetPosition();
		
		NGGUI.LAYOUT layoutN = NGGUI.LAYOUT.LayoutLT;
		// currX advances by each drawn texture's own width plus gap, so variable-width glyphs pack
		// tightly.
		float currX = r.x;
		
		NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[min / 10].width, txNum[min / 10].height), txNum[min / 10]);
		currX += txNum[min / 10].width + gap;
		NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[min % 10].width, txNum[min % 10].height), txNum[min % 10]);
		currX += txNum[min % 10].width + gap;
		NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[10].width, txNum[10].height), txNum[10]);
		currX += txNum[10].width + gap;
		NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[sec / 10].width, txNum[sec / 10].height), txNum[sec / 10]);
		currX += txNum[sec / 10].width + gap;
		NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[sec % 10].width, txNum[sec % 10].height), txNum[sec % 10]);
		
		if(showCentisecond) {
			// The advance past the last seconds digit happens only when centiseconds follow, since
			// otherwise nothing more is drawn.
			currX += txNum[sec % 10].width + gap;
			NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[10].width, txNum[10].height), txNum[10]);
			currX += txNum[10].width + gap;
			NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[cen / 10].width, txNum[cen / 10].height), txNum[cen / 10]);
			currX += txNum[cen / 10].width + gap;
			NGG.DrawTextureRatio(layoutN, new Rect(currX, r.y, txNum[cen % 10].width, txNum[cen % 10].height), txNum[cen % 10]);
		}
	}
}
