/*
 * A tab group of NGToggleButton children in which exactly one child is On. Each added child's
 * click delegate is hooked to the group's selection handler, and the selected child is drawn last,
 * on top.
 */
using UnityEngine;
using NG;

public class NGTab : NGElement {

	NGElement clickedButton;
	
	public NGTab(NGGUI.LAYOUT layout, Rect rect) 
		: base(layout, rect, null, false) {
	}
	
	public override void DrawChils () {
		if(childs.Count <= 0)
			return;
		
		// Other children are drawn in reverse order and the selected one afterwards, so it
		// overlaps its neighbours.
		for(int i = childs.Count - 1; 0 <= i; i--) {
			NGElement child = childs[i];
			
			if(clickedButton != child)
				child.Draw();
		}
		
		clickedButton.Draw();
	}
	
	public void Add(NGToggleButton element) {
		base.Add(element);

		element.function += ClickedTabButton;
		
		// Every Add reselects the first child, so after adding tabs the first one is On.
		ClickedTabButton(childs[0]);
	}
	
	public void ClickTab(int index) {
		if(0 <= index && index < childs.Count)
			ClickedTabButton(childs[index]);
	}
	
	void ClickedTabButton(NGElement toggle) {
		clickedButton = toggle;
		
		// Each child is treated as an NGToggleButton; the one passed in is turned On and the rest
		// Off.
		foreach(NGToggleButton child in childs) {	
			if(child == toggle)
				child.On();
			else
				child.Off();
		}
	}
}
