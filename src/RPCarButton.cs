/*
 * Immediate-mode car button built on the NG library's NGButton. Besides the base button, it tracks
 * locked and selected state and draws either a selection frame or a dark mask over itself. Locking
 * disables the button and shows a lock element added as a child, and a locked button ignores
 * Select.
 */
using UnityEngine;

using NG;

public class RPCarButton : NGButton
{
	private bool selected;
	private bool locked;
	private Texture	selectedTextrue;
	private Texture	maskTextrue;
	private Texture	lockTextrue;
	private Rect	rtSelected;
	private Rect	rtMask;
	private Rect	rtLock;
	private NGElement eLock;

	public RPCarButton(NGGUI.LAYOUT layout, Rect rect, string textureName, NGButton.delegateResult function, bool debug = false)
		: base(layout, rect, textureName, function, debug)
	{
		textureDisable = (Texture2D)Resources.Load(textureName);
		selectedTextrue = (Texture2D)Resources.Load("original-garage/garage- select frame");
		maskTextrue = (Texture2D)Resources.Load("original-garage/garage- black opacity35");
		lockTextrue = (Texture2D)Resources.Load("original-garage/garage-lock");

		// The frame rectangle starts 10 units above the button and the mask 20 units below, each
		// with a fixed size; GetPosition converts them at draw time.
		rtSelected = rect;
		rtSelected.y -= 10f;
		rtSelected.width = 320;
		rtSelected.height = 406;

		rtMask = rect;
		rtMask.y += 20;
		rtMask.width = 287;
		rtMask.height = 360;

		eLock = Add(new NGElement(NGGUI.LAYOUT.LayoutRB, new Rect(12,178,0,0), "original-garage/garage-lock", false));
	}

	public void Lock(bool locked)
	{
		this.locked = locked;
		enable = !locked;
	}

	public void Select(bool sel)
	{
		if (locked) return;

		selected = sel;
	}

    public override void DrawMe(bool showLog = false)
	{
		base.DrawMe(showLog);

		if (locked)
		{
			eLock.Show(true);
		}
		else
		{
			eLock.Show(false);
		}

		// Every button that is not selected, locked ones included, gets the mask.
		if (selected)
		{
			NGG.DrawTextureRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(rtSelected), selectedTextrue);
		}
		else
		{
			NGG.DrawTextureRatio(NG.NGGUI.LAYOUT.LayoutLT, GetPosition(rtMask), maskTextrue);
		}
	}
}
