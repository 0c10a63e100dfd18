/*
 * Draws a non-negative integer from ten digit textures named by format. Each digit is sized to its
 * texture, so digits can differ in width. In reverse mode the number is right-aligned to the
 * element's right edge; otherwise it runs rightward from its left edge.
 */
using UnityEngine;
using NG;

public class NGNum : NGElement {

	int number;
	int gap;
	Texture[] txNum;
	
	bool reverse;
	
	public NGNum(NGGUI.LAYOUT layout, Rect rect, string format, int number, int gap = 0, bool reverse = false) : base(layout, rect, null, false) {

		this.number = number;
		this.gap = gap;
		this.reverse = reverse;
		
		txNum = new Texture[10];
		
		for(int i = 0; i < 10; i++) {
			txNum[i] = (Texture2D)Resources.Load(string.Format(format, i), typeof(Texture2D));
		}
	}

	
	public int GetNumber() {
		return number;
	}
	
	public void ChangeNumber(int number) {
		
		// A negative value is logged and ignored, leaving the previous number.
		if(number < 0) { 
			Debug.Log("number = " + number);
			return;
		}
		
		this.number = number;
	}
	
	public override void DrawMe(bool showLog = false) {
	
		// The digit count comes from the decimal string. 407 has 3 digits, and number / 10^i % 10
		// gives 7, 0 and 4 for i = 0, 1 and 2.
		int digit = number.ToString().Length;
		
		float addedX = 0;
		
		if(reverse) {
			// Ones digit first: each glyph's right edge is placed addedX to the left of the
			// element's right edge, and addedX then grows by the glyph width and gap.
			for(int i = 0; i < digit; i++) {
				int dgt = number / (int)Mathf.Pow(10, i) % 10;
				
				Rect r = GetPosition();
				
				r.x += r.width;
				r.width = txNum[dgt].width;
				r.height = txNum[dgt].height;
				
				addedX += r.width;
				
				r.x -= addedX;
				
				NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, r, txNum[dgt]);
				
				addedX += gap;
			}
		}
		else {
			// Most significant digit first, each glyph starting where the previous one ended plus
			// gap. Widths are unscaled texture pixels that DrawTextureRatio then scales.
			for(int i = digit - 1; 0 <= i; i--) {
				int dgt = number / (int)Mathf.Pow(10, i) % 10;
				
				Rect r = GetPosition();
				
				r.x += addedX;
				r.width = txNum[dgt].width;
				r.height = txNum[dgt].height;
				
				NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, r, txNum[dgt]);
				
				addedX += txNum[dgt].width + gap;
			}
		}
	}
}
