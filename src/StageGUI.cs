/*
 * Stage panel. Start lays out GameManager.stageCount tiles from stagePrefab in rows of five. It
 * locks the tiles beyond the cleared count that GetClearStage returns for the current theme and
 * mode. Show refreshes the gold label.
 */
using UnityEngine;

public class StageGUI : PanelGUI {
	
	public GameObject stagePrefab;
	public UILabel lbGold;
	
	public override void Show(){
		lbGold.text = GameManager.gold.ToString();
	}
	
	public void OnClickBack(){
		MainGUI gui = GameObject.Find("UI Root Main").GetComponent<MainGUI>();
		gui.ShowPanel(MainGUI.State.Theme);
	}
	
	// Use this for initialization
	void Start () 
	{
		int clear = GameManager.GetClearStage(GameManager.theme, GameManager.mode);
		print ("clear = " + clear);
		
		for(int i=0 ; i<GameManager.stageCount ; i++){
			int col = i%5;
			int row = i/5;
						
			int left = 170;
			int top = 150;
			
			GameObject stage = (GameObject)Instantiate(stagePrefab, new Vector3(0,0,0), Quaternion.identity);
			stage.transform.parent = transform;
			stage.transform.localScale = new Vector3(1,1,1);
			// Columns are 170 apart starting at -340, and rows are 150 apart starting at 135: i =
			// 6 lands in column 1, row 1, at (-170, -15).
			stage.transform.localPosition = new Vector3(-left*2+left*col, 135 - top * row, 0);
		
			StageBoard go = stage.GetComponent<StageBoard>();
			go.ChangeStage(i+1);
			go.ChangeLapTime(12345);
			go.ChangeTrophy(2);
			
			// Tile i locks when i exceeds clear, so a clear of 0 leaves only stage 1 open.
			if(clear<i)
				go.ShowLock(true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
