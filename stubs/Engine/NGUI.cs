// Stand-in for the NGUI toolkit: the widgets' fields the scripts set (UILabel, UISprite, UITexture), the
// scroll view's bar, the touch that UICamera reports while it sends OnClick/OnPress/OnDrag (the host sets
// UICamera.currentTouch.pos before it sends them), and NGUITools.FindCameraForLayer. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIScrollBar : UIWidget
{
	public float value;
}

public class UIScrollView : MonoBehaviour
{
	public UIScrollBar verticalScrollBar;
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
}

public static class NGUITools
{
	/// <summary>The first active camera whose object is on that layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		foreach(GameObject go in Engine.objects)
		{
			Camera cam = go.GetComponent<Camera>();
			if(cam != null && go.layer == layer && go.activeInHierarchy)
				return cam;
		}
		return null;
	}
}
