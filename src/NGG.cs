/*
 * Static helpers for immediate-mode GUI drawing. Every drawing call ends in Layout, which passes
 * the rect and the current screen size to NGGUI.Layout and floors the result to whole pixels. The
 * Ratio variants scale position and size by ratioH, a single shared scale set through SetRatio.
 * NGGTime's constructor sets it to Screen.height / 800, so ratio calls depend on that or another
 * SetRatio call coming first. Buttons either style their texture themselves or draw it separately
 * under a click area with no visible style.
 */
using UnityEngine;
using NG;

public class NGG {
	public NGG () {
	}
	
	private static float ratioW;
	private static float ratioH;
	
	/// <summary>
	/// Only ratioH is set, and it is shared by every ratio-based method, so the last caller wins
	/// for all elements.
	/// </summary>
	public static void SetRatio(float r) {
		ratioH = r;
	}
	
	public static float GetRatio() {
		return ratioH;
	}
	
	public static void Label(NGGUI.LAYOUT layoutType, Rect rect, string text, GUIStyle style) {
		Rect r = Layout(layoutType, rect);
		GUI.Label(r, text, style);
	}
	
	public static void LabelRatio(NGGUI.LAYOUT layoutType, Rect rect, string text, GUIStyle style) {
		// Position and size are both multiplied by ratioH before layout. With ratio 1.35, rect
		// (10,20,100,40) becomes (13.5,27,135,54) and is then floored after NGGUI.Layout.
		Rect r = Layout(layoutType, RectByScale(rect.x, rect.y, rect.width, rect.height, ratioH));
		GUI.Label(r, text, style);
	}
	
	/// <summary>
	/// 비율 계산 하면서 그릴때
	/// 원래 있던 이미지 사이즈가 rect의 사이즈와 틀릴경우, 이미지를 사이즈 조정해서 그림.
	/// </summary>
	/// <param name="layoutType">Layout type.</param>
	/// <param name="rect">Rect.</param>
	/// <param name="texture">Texture.</param>
	public static void DrawTextureRatio(NGGUI.LAYOUT layoutType,
	                                    Rect rect, 
	                                    Texture texture,
	                                    bool showDebug = false) {
		
		// A zero width or height means the texture's own pixel size. It is filled in before
		// scaling, so a 64x32 texture at ratio 0.9 is drawn at 57.6x28.8 before flooring.
		if(rect.width == 0)
			rect.width = texture.width;
		
		if(rect.height == 0)
			rect.height = texture.height;
		
		DrawTexture(layoutType, rect, texture, ratioH, showDebug);
	}
	
	/// <summary>
	/// Draws the texture. 원래 그리던 방식
	/// </summary>
	/// <param name="layoutType">Layout type.</param>
	/// <param name="rect">Rect.</param>
	/// <param name="texture">Texture.</param>
	public static void DrawTexture(NGGUI.LAYOUT layoutType, Rect rect, Texture texture) {
		Rect r = Layout(layoutType, rect);
		GUI.DrawTexture(r, texture);
	}
	
	/// <summary>
	/// Draws nothing and only returns the laid-out rect, so callers can get the screen rect the
	/// other overloads would use.
	/// </summary>
	public static Rect DrawTexture(NGGUI.LAYOUT layoutType, Rect rect) {
		Rect r = Layout(layoutType, rect);
		
		return r;
	}
	
	/// <summary>
	/// Draws the texture.
	/// 비율 계산해서 그림
	/// x,y,w,h 모두 ratio 만큼 뛰어올림.
	/// </summary>
	/// <param name="layoutType">Layout type.</param>
	/// <param name="rect">Rect.</param>
	/// <param name="texture">Texture.</param>
	/// <param name="ratio">Ratio.</param>
	public static void DrawTexture(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratio, bool showDebug = false) {
		// x and y scale along with width and height, so the whole layout shrinks or grows around
		// the layout anchor instead of only the images.
		Rect rt = new Rect(rect.x * ratio, rect.y * ratio, 
		                   rect.width * ratio, rect.height * ratio);
		
		Rect r = Layout(layoutType, rt);
		
		if(showDebug)
			Debug.Log("rt = " + r.ToString());
		
		GUI.DrawTexture(r, texture);
	}
	
	/// <summary>
	/// Draws the texture. 가로 세로 비율/
	/// </summary>
	/// <param name="layoutType">Layout type.</param>
	/// <param name="rect">Rect.</param>
	/// <param name="texture">Texture.</param>
	/// <param name="ratioW">Ratio w.</param>
	/// <param name="ratioH">Ratio h.</param>
	public static void DrawTexture(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratioW, float ratioH) {
		Rect rt = new Rect(rect.x * ratioW, rect.y * ratioH, 
		                   rect.width * ratioW, rect.height * ratioH);
		
		Rect r = Layout(layoutType, rt);
			
		GUI.DrawTexture(r, texture);
	}
	
	
	
	/// <summary>
	/// Button the specified layoutType, rect and texture.
	/// </summary>
	/// <param name="layoutType">Layout type.</param>
	/// <param name="rect">Rect.</param>
	/// <param name="texture">Texture.</param>
	public static bool Button(NGGUI.LAYOUT layoutType, Rect rect, Texture texture) {
		Rect r = Layout(layoutType, rect);
		GUIStyle gs = new GUIStyle();
		gs.stretchWidth = true;
		
		return GUI.Button(r, texture, gs);
	}

	/// <summary>
	/// The texture is drawn with DrawTexture, and the button is given no content and a blank
	/// GUIStyle. The button only captures the click over r while the image keeps DrawTexture's
	/// stretching.
	/// </summary>
	public static bool Button(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratio) {
		Rect rt = new Rect(rect.x * ratio, rect.y * ratio, 
		                   rect.width * ratio, rect.height * ratio);
		
		Rect r = Layout(layoutType, rt);
		GUIStyle gs = new GUIStyle();
		
		if(texture != null) {
			GUI.DrawTexture(r, texture);
		}
		
		return GUI.Button(r, (Texture)null, gs);
	}
	
	public static bool Button(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratioW, float ratioH) {
		Rect rt = new Rect(rect.x * ratioW, rect.y * ratioH, 
		                   rect.width * ratioW, rect.height * ratioH);
		
		Rect r = Layout(layoutType, rt);
		GUIStyle gs = new GUIStyle();
		
		gs.stretchWidth = true;
		gs.stretchHeight = true;
		gs.imagePosition = ImagePosition.ImageLeft;
		
		return GUI.Button(r, texture, gs);
	}
	
	public static bool ButtonRatio(NGGUI.LAYOUT layoutType, Rect rect, Texture texture, bool log = false) {
		Rect rt = new Rect(rect.x * ratioH, rect.y * ratioH,
		                   rect.width * ratioH, rect.height * ratioH);

		Rect r = Layout(layoutType, rt);
		GUIStyle gs = new GUIStyle();
		
		if(texture != null)
			GUI.DrawTexture(r, texture);

		return GUI.Button(r, (Texture)null, gs);
	}

	
	/// <summary>
	/// rtArea is the clickable region and can differ from the drawn rect. An all-zero rtArea falls
	/// back to rect, and both are scaled by ratioH and laid out the same way.
	/// </summary>
	public static bool ButtonRatio(NGGUI.LAYOUT layoutType, Rect rect, Rect rtArea, Texture texture, bool log = false) {
		Rect rt = new Rect(rect.x * ratioH, rect.y * ratioH,
		                   rect.width * ratioH, rect.height * ratioH);

		Rect r = Layout(layoutType, rt);
		
		if(rtArea.Equals(new Rect(0, 0, 0, 0)))
			rtArea = rect;
		
		rtArea = Layout(layoutType, new Rect(rtArea.x * ratioH, rtArea.y * ratioH,
		                            rtArea.width * ratioH, rtArea.height * ratioH));
		
		GUIStyle gs = new GUIStyle();
		
		if(texture != null)
			GUI.DrawTexture(r, texture);
		
		return GUI.Button(rtArea, (Texture)null, gs);
	}
	
	public static Rect RectAdd(Rect a, Rect b) {
		return new Rect(a.x + b.x, a.y + b.y, a.width + b.width, a.height + b.height);
	}
	
	public static Rect RectByScale(float x, float y, float width, float height, float ratio) {
		return new Rect(x * ratio, y * ratio, width * ratio, height * ratio);
	}
	
	public static Rect RectByScale(float x, float y, float width, float height, float ratioWidth, float ratioHeight) {
		return new Rect(x * ratioWidth, y * ratioHeight, width * ratioWidth, height * ratioHeight);
	}
	
	/// <summary>
	/// NGGUI.Layout receives the rect and Screen.width/height. Each component of its result is
	/// floored separately, so 12.7 becomes 12 and width can shrink by up to a pixel.
	/// </summary>
	public static Rect Layout(NGGUI.LAYOUT layoutType, Rect rect) {
		NGRect rt = NGGUI.Layout(layoutType, 
		                         new NGRect(rect.x, rect.y, rect.width, rect.height),
		                         new NGSize(Screen.width, Screen.height));
		
		return new Rect(Mathf.FloorToInt(rt.x), 
		                Mathf.FloorToInt(rt.y), 
		                Mathf.FloorToInt(rt.width), Mathf.FloorToInt(rt.height));
	}
}
