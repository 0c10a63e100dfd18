// Stand-in for the engine's immediate-mode GUI (GUI, GUIStyle, GUIUtility): nothing is rendered; each call
// made in OnGUI is recorded in GUI.drawn (cleared before each frame's OnGUI), and Button answers true when
// the host's click (Engine.Click) is released inside its rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ImagePosition { ImageLeft }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public bool stretchWidth, stretchHeight;
		public ImagePosition imagePosition;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			normal.textColor = other.normal.textColor;
			stretchWidth = other.stretchWidth;
			stretchHeight = other.stretchHeight;
			imagePosition = other.imagePosition;
		}
	}

	/// <summary>One GUI call: rect in screen pixels (groups applied), clip the enclosing group's rect if any.</summary>
	public class Drawn
	{
		public Rect rect;
		public Rect? clip;
		public string text;
		public Texture texture;
		public float angle;
	}

	public static class GUI
	{
		public static List<Drawn> drawn = new List<Drawn>();
		public static int depth;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static List<Rect> groups = new List<Rect>();

		static Drawn Record(Rect rect, string text, Texture texture)
		{
			Drawn d = new Drawn { text = text, texture = texture, angle = matrix.angle };
			if(groups.Count > 0)
			{
				Rect g = groups[groups.Count - 1];
				rect = new Rect(rect.x + g.x, rect.y + g.y, rect.width, rect.height);
				d.clip = g;
			}
			d.rect = rect;
			drawn.Add(d);
			return d;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record(position, text, null); }
		public static void DrawTexture(Rect position, Texture image) { Record(position, null, image); }

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Drawn d = Record(position, null, image);
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && d.rect.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static void BeginGroup(Rect position)
		{
			if(groups.Count > 0)
			{
				Rect g = groups[groups.Count - 1];
				position = new Rect(position.x + g.x, position.y + g.y, position.width, position.height);
			}
			groups.Add(position);
		}

		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }
	}

	public static class GUIUtility
	{
		/// <summary>Turns what is drawn after it; the stand-in keeps only the angle.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.matrix = GUI.matrix.Rotated(angle); }
	}
}
