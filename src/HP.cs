/*
 * Shows health as bars: ChangeHP turns on the first hp of the fullHP bars and hides the rest, so
 * fullHP 3 and hp 1 leaves only bars[0] on.
 */
using UnityEngine;

public class HP : MonoBehaviour {
	
	public float x;
	public float gap;
	
	public int fullHP = 3;
	public int hp;

	public GameObject[] bars;

	public void Restore()
	{
		ChangeHP(fullHP);
	}

	public void ChangeHP(int p)
	{
		hp = p;
		for(int i = 0; i < fullHP; i++)
		{
			if(i < hp)
			{
				bars[i].SetActive(true);
			}
			else
			{
				bars[i].SetActive(false);
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		hp = fullHP;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Q))
		{
			int health = hp;
			
			ChangeHP(--health);
			
			// Pressing Q lowers hp by one. Reaching zero calls GameManager.Fail, and each later
			// press calls it again.
			if(health < 1)
			{
				GameManager gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
				gameManager.Fail();
			}
		}
	}
}
