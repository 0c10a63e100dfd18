/*
 * One paint swatch. Its setters update the tint, the price label and the select and price objects,
 * and a click sends its index to GarageGUI.SelectColor on the object named UI Root Garage.
 */
using UnityEngine;

public class PaintItem : MonoBehaviour {
	
	public UISprite color;
	public UILabel lbPrice;
	public GameObject select;
	public GameObject price;
	public int index;
	
	public void ChangePrice(int price){
		lbPrice.text = price.ToString();
	}
	
	public void ShowPrice(bool show){
		price.SetActive(show);
	}
	
	public void ShowSelect(bool show){
		select.SetActive(show);
	}
	
	public void ChangeColor(Color col){
		color.color = col;
	}
	
	void OnClick () {
		GarageGUI garage = GameObject.Find("UI Root Garage").GetComponent<GarageGUI>();
		garage.SelectColor(index);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
