using UnityEngine;

public class StageBtn : MonoBehaviour {
	
	public UISprite m_uspTrophy;
	public UILabel m_ulbTime;
	public UISprite m_uspStageNum1;
	public UISprite m_uspStageNum2;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// The object name must be an integer. Convert.ToInt32 throws otherwise, and the value is sent
	/// to "Main Camera" as the stage number.
	/// </summary>
	void OnClick () {
		Debug.Log("OnClick()");
		GameObject obj= GameObject.Find("Main Camera");
		
		obj.SendMessage("ClickedStageButton", System.Convert.ToInt32(this.name));
	}
}
