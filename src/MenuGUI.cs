using UnityEngine;

/// <summary>
/// No Show override, so the empty base Show is used.
/// </summary>
public class MenuGUI : PanelGUI {
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
