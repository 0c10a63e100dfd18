/*
 * An NGButton that also carries a stage index, passed in at construction and read back through
 * GetIndex.
 */
using UnityEngine;

public class StageButton : NGButton {
	int index;


	public StageButton(NG.NGGUI.LAYOUT layout, Rect rect, string textureName, delegateResult function, int index)
		:base (layout, rect, textureName, function, false)
	{
		this.index = index;

	}

	public int GetIndex () {
		return index;
	}
}
