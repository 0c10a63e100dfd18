/*
 * Switches a shared popup between three children (buy car, buy colour and not enough gold). It
 * hides all three before activating one, so at most one shows at a time.
 */
using UnityEngine;

public class GaragePopup : MonoBehaviour {
	public GameObject buyCar;
	public GameObject buyColor;
	public GameObject notEnough;
	
	public void ShowBuyCar(){
		HideAll();
		buyCar.SetActive(true);
	}
	
	public void ShowBuyColor(){
		HideAll();
		buyColor.SetActive(true);
	}
	
	public void ShowBuyNotEnough(){
		HideAll();
		notEnough.SetActive(true);
	}
	
	public void HideAll(){
		buyCar.SetActive(false);
		buyColor.SetActive(false);
		notEnough.SetActive(false);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
