/*
 * One stage tile. Its setters fill in the stage number, lap-time text and trophy sprite, and a
 * click loads the scene named "Stage " followed by the stage number. Awake hides the lock so that
 * only StageGUI's later call can show it.
 */
using UnityEngine;

public class StageBoard : MonoBehaviour {
	
	public GameObject goLock;
	public UISprite spTrophy;
	public UILabel lbStageNum;
	public UILabel lbLapTime;
	
	public int stage = 0;

	public void OnClick () {
		Application.LoadLevel("Stage " + stage);
	}
	
	public void ShowLock(bool isLock){
		goLock.SetActive(isLock);
	}
	
	public void ChangeTrophy(int count){
		// A count of 2 gives the sprite name "trophy_02".
		spTrophy.spriteName = string.Format("trophy_{0:00}", count);
	}
	
	public void ChangeStage(int stage){
		this.stage = stage;
		lbStageNum.text = stage.ToString();
	}
	
	public void ChangeLapTime(int milisecond){
		// The input counts hundredths of a second: 12345 gives 2 minutes, 3 seconds and 45, shown
		// as 02:03.45.
		int mili = milisecond%100;
		int second = (milisecond/100)%60;
		int minute = milisecond/100/60;
		
		lbLapTime.text = string.Format("{0:00}:{1:00}.{2:00}", minute, second, mili);
	}
	
	void Awake(){
		goLock.SetActive(false);		
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
