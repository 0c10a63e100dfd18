/*
 * Theme panel. Show refreshes the gold label, OnClickSadan sets GameManager.theme to 0 and opens
 * the Mode panel, and OnClickBack returns to the Main panel through MainGUI.
 */
using UnityEngine;

public class ThemeGUI : PanelGUI {
	public UILabel lbGold;
	
	public override void Show(){
		lbGold.text = GameManager.gold.ToString();
	}
	
	public void OnClickSadan(){
		GameManager.theme = 0;
		MainGUI gui = GameObject.Find("UI Root Main").GetComponent<MainGUI>();
		gui.ShowPanel(MainGUI.State.Mode);
	}
	
	public void OnClickBack(){
		MainGUI gui = GameObject.Find("UI Root Main").GetComponent<MainGUI>();
		gui.ShowPanel(MainGUI.State.Main);
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
