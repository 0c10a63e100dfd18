/*
 * Mode panel. Show refreshes the gold label, and each button stores a mode number in
 * GameManager.mode (0 for OnClickParking, 1 for OnClickTimeAttack) before asking MainGUI to show
 * the Stage panel.
 */
using UnityEngine;

public class ModeGUI : PanelGUI {
	public UILabel lbGold;
	
	public override void Show(){
		lbGold.text = GameManager.gold.ToString();
	}
	
	public void OnClickParking(){
		GameManager.mode = 0;
		MainGUI gui = GameObject.Find("UI Root Main").GetComponent<MainGUI>();
		gui.ShowPanel(MainGUI.State.Stage);
	}
	
	public void OnClickTimeAttack(){
		GameManager.mode = 1;
		MainGUI gui = GameObject.Find("UI Root Main").GetComponent<MainGUI>();
		gui.ShowPanel(MainGUI.State.Stage);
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
