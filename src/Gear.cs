/*
 * Gear-shift widget. Each release of a press toggles between drive and reverse, moves the bar to
 * posGearD or posGearR, swaps the sprite name and passes the gear to the Car on the object named
 * Player.
 */
using UnityEngine;

public class Gear : MonoBehaviour {
	
	public GameObject bar;
	public Vector3 posGearD;
	public Vector3 posGearR;
	string gearDname = "gear_D_001";
	string gearRname = "gear_R_001";
	bool gearD = true;
	
	public void ChangeGear(bool isDrive){
		gearD = isDrive;
		UISprite sprite = GetComponent<UISprite>();
		if(gearD){
			bar.transform.localPosition = posGearD;
			sprite.spriteName = gearDname;
		}
		else{
			bar.transform.localPosition = posGearR;	
			sprite.spriteName = gearRname;
		}
		
		// Player is looked up on every change, so it must exist in the scene whenever the gear
		// changes.
		Car car = GameObject.Find("Player").GetComponent<Car>();
		car.SetGear(gearD);
	}
	
	public void Toggle(){
		gearD = !gearD;
		ChangeGear(gearD);
	}
	
	void OnPress(bool isDown){
		if(isDown==false)
			Toggle();
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
