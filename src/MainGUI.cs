/*
 * Main menu controller. The panels and popups arrays are indexed by the State and PopupState
 * enums, so their inspector order must match the enum order, and Last serves only as a bound.
 * ShowPanel hides every panel, activates the chosen one and calls its PanelGUI.Show. The static
 * state outlives scene loads, so another scene can choose which panel the next Start shows.
 */
using UnityEngine;

public class MainGUI : PanelGUI {
	public enum State {
		Main,
		Rank,
		Stage,
		Theme,
		Mode,
		Last,
	};
	
	public enum PopupState {
		Update,
		Notice,
		Last,
	}
	
	public GameObject[] panels;
	public GameObject[] popups;
	
	public ExitAd notice;
	
	public static State state = State.Main;
	
	public void ShowNotice(string url, string link) {
		notice.Show(url, link);
	}
	
	public void CloseUpdate() {
		GameObject go = GameObject.Find("Updater");
		Updater updater = go.GetComponent<Updater>();
		updater.NoticeCheck();		
	}
	
	public void CloseNotice() {
		HidePopup();
	}
	
	public void ShowPopup(PopupState s){
		if(s>=PopupState.Last)
			return;
		
		HidePopup();
		
		popups[(int)s].SetActive(true);
	}
	
	public void ShowPanel(State s){
		if(s>=State.Last)
			return;
		
		state = s;
		
		Hide();
		
		PanelGUI panel = panels[(int)s].GetComponent<PanelGUI>();
		panel.gameObject.SetActive(true);
		panel.Show();
	}
	
	
	
	public void OnClickGarage(){
		Application.LoadLevel("Garage");	
	}
	
	public void OnClickFacebook(){
		print("OnClickFacebook");
		Application.OpenURL("http://www.facebook.com/examplegamepage");
	}
	
	public void OnClickStart(){
		ShowPanel(MainGUI.State.Theme);
	}
	
	void HidePopup(){
		foreach(GameObject each in popups){
			each.SetActive(false);
		}	
	}
	
	void Hide(){
		foreach(GameObject each in panels){
			each.SetActive(false);
		}
	}
	
	// Use this for initialization
	void Start () {
		// A stored gold value of zero is replaced with a starting balance before it is copied into
		// GameManager.gold.
		if(GameManager.LoadGold() == 0)
			GameManager.SaveGold(1000000);
		
		GameManager.gold = GameManager.LoadGold();
		HidePopup();
		ShowPanel(state);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
