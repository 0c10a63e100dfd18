/*
 * Fills the stage success panel. award picks the title object and the trophy sprite, with indexes
 * 0 to 3 taking the trophy names in order. The other values go to labels, and time is shown as
 * minutes, seconds and hundredths.
 */
using UnityEngine;

public class SuccessGUI : MonoBehaviour {

	public GameObject[] goTitle;
	string[] trophyNames = {"trophy_failed_001", "trophy_good_001", "trophy_excellent_001", "trophy_perfect_001"};

	public UISprite spTrophy;
	public UILabel lbTotal;
	public UILabel lbTime;
	public UILabel lbReward;
	public UILabel lbBonus;
	public UILabel lbGold;

	public void Show(int award, int total, int time, int reward, int bonus, int gold)
	{
		// An award at or past the length of the title array leaves the panel unchanged.
		if(goTitle.Length <= award)
			return;

		HideAll();
		goTitle[award].SetActive(true);
		spTrophy.spriteName = trophyNames[award];
		lbTotal.text = total.ToString();
		ChangeLapTime(time);
		lbReward.text = reward.ToString();
		lbBonus.text = "+ " + bonus;
		lbGold.text = gold.ToString();
	}

	// mili second : 100
	public void ChangeLapTime(int milisecond)
	{
		// 6543 hundredths gives 43 hundredths, 65 % 60 = 5 seconds and 1 minute, shown as
		// 01:05:43.
		int ms = milisecond % 100;
		int ss = (milisecond / 100) % 60;
		int mm = (milisecond / 100) / 60;
		
		lbTime.text = string.Format("{0:00}:{1:00}:{2:00}", mm, ss, ms);
	}

	void HideAll()
	{
		foreach(GameObject g in goTitle)
			g.SetActive(false);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
