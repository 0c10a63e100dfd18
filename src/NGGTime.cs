/*
 * Draws a mm:ss or mm:ss:cc clock from digit textures loaded from Resources. The colon uses the
 * same name with suffix 10. Each glyph is placed at a fixed slot offset from rect.x and drawn
 * through NGG.DrawTextureRatio, so it is scaled by the shared ratio.
 */
using UnityEngine;
using NG;

public class NGGTime {

	public Texture[] txTimeNums = new Texture[10];
	public Texture txTimeColon;
	
	NGSize sizeNum;
	NGSize sizeCol;
	Rect rtDrawCol;
	bool showCentisecond = true;
	
	public NGGTime(string timeTxName, NGSize sizeNum, NGSize sizeCol, Rect rtDrawCol, bool showCentisecond = true) {
		// This sets NGG's global ratio for every ratio-based draw, not just this clock. With
		// Screen.height 1080 it is 1.35.
		NGG.SetRatio(Screen.height / 800.0f);
		
		txTimeColon = (Texture2D)Resources.Load(timeTxName + "10", typeof(Texture2D));
		for(int i = 0; i < 10; i++)
			txTimeNums[i] = (Texture2D)Resources.Load(timeTxName + i, typeof(Texture2D));
		
		this.sizeNum = sizeNum;
		this.sizeCol = sizeCol;
		this.rtDrawCol = rtDrawCol;
		
		this.showCentisecond = showCentisecond;
	}
	
	public void Draw(NGGUI.LAYOUT layout, Rect rect, int centisecond) {
		
		// Example: 12345 centiseconds is 123 seconds, so min 2, sec 3, cen 45, drawn as 02:03:45.
		int min = ((centisecond / 100) / 60);
		int sec = ((centisecond / 100) % 60);
		int cen = centisecond % 100;
		
		// Digits use fixed slots sizeNum.width apart and each colon takes sizeCol.width. rtDrawCol
		// offsets and sizes the colon within its slot, while digits use rect.width/height, where
		// zero means the texture's size.
		int w = (int)sizeNum.width;
		int wc = (int)sizeCol.width;
		
		// Minutes above 99 make min / 10 greater than 9; GetTimeTexture then returns null and the
		// digit is not drawn.
		NGG.DrawTextureRatio(layout, new Rect(rect.x, rect.y, rect.width, rect.height), GetTimeTexture(min / 10), false);
		NGG.DrawTextureRatio(layout, new Rect(rect.x + w, rect.y, rect.width, rect.height), GetTimeTexture(min % 10), false);
		NGG.DrawTextureRatio(layout, new Rect(rect.x + w * 2 + rtDrawCol.x, rect.y + rtDrawCol.y, rtDrawCol.width, rtDrawCol.height), txTimeColon, false);
		NGG.DrawTextureRatio(layout, new Rect(rect.x + w * 2 + wc, rect.y, rect.width, rect.height), GetTimeTexture(sec / 10), false);
		NGG.DrawTextureRatio(layout, new Rect(rect.x + w * 3 + wc, rect.y, rect.width, rect.height), GetTimeTexture(sec % 10), false);
		
		if(showCentisecond) {
			NGG.DrawTextureRatio(layout, new Rect(rect.x + w * 4 + wc + rtDrawCol.x, rect.y + rtDrawCol.y, rtDrawCol.width, rtDrawCol.height), txTimeColon, false);
			NGG.DrawTextureRatio(layout, new Rect(rect.x + w * 4 + wc * 2, rect.y, rect.width, rect.height), GetTimeTexture(cen / 10), false);
			NGG.DrawTextureRatio(layout, new Rect(rect.x + w * 5 + wc * 2, rect.y, rect.width, rect.height), GetTimeTexture(cen % 10), false);
		}
	}
	
	/// <summary>
	/// Returns null for values outside 0 to 9, and null textures are not drawn.
	/// </summary>
	Texture GetTimeTexture(int t) {
		
		Texture txTime = null;
		
		if(0 <= t && t < 10)
			txTime = txTimeNums[t];
		
		return txTime;
	}
}
