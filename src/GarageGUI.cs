/*
 * Drives the garage screen. It sends car browsing and colour picks to the Garage component on the
 * same object, shows sale data on NGUI labels, and runs purchases through the GaragePopup in two
 * steps. OnClickBuyCar or OnClickBuyColor checks ownership and funds through GameManager and opens
 * either a confirm popup or a not-enough popup. The matching OK handler then charges the price,
 * saves the purchase and refreshes the gold label. carIndex and carColor hold the selection these
 * handlers share, and leaving the scene copies them into GameManager and saves them before the
 * Menu scene loads.
 */
using UnityEngine;

public class GarageGUI : MonoBehaviour 
{
	public UILabel lbGold;
	public PaintGUI paint;
	public UILabel carName;
	public UILabel carPrice;
	public UILabel carBonus;
	public UIScrollView view;
	public GameObject carBuy;
	public GaragePopup shadow;
	public int carIndex = 0;
	public int carColor = 0;
		
	public void HidePopup(){
		shadow.gameObject.SetActive(false);
	}
	
	public void ShowBuyCar(){
		shadow.gameObject.SetActive(true);
		shadow.ShowBuyCar();
	}
	
	public void ShowBuyColor(){
		shadow.gameObject.SetActive(true);
		shadow.ShowBuyColor();
	}
	
	public void ShowNotEnough(){
		shadow.gameObject.SetActive(true);
		shadow.ShowBuyNotEnough();
	}
	
	public void SelectColor(int index){
		
		Garage garage = GetComponent<Garage>();
		// Garage applies the colour to the current car before the paint list highlights the
		// matching swatch.
		garage.ChangeColor(carIndex, index);
		int colorIndex = garage.car.GetColorIndex();
		
		paint.Select(index);
		carColor = index;
	}
	
	public void CreateColorItem(Color[] colors, int[] prices){
		paint.CreateItem(colors, prices);
		if(GameManager.LoadBuyCar(carIndex)==1){
		}
		int colorIndex = GameManager.LoadBuyColor(carIndex);
		print("carIndex "+carIndex);
		print("CreateColorItem "+colorIndex);
		// Every swatch shows its price except the one saved for this car, which marks it as
		// bought.
		paint.HidePrice(colorIndex);
		view.verticalScrollBar.value = 0;
	}
	
	public void ChangeBonus(float bonus){
		int inertger = (int)(decimal)bonus;
		// Only the first decimal digit is kept and it is truncated: a bonus of 2.75 gives 2 and 7,
		// shown as "x 2.7".
		int decimals = (int)(((decimal)bonus-inertger)*10);
		carBonus.text = string.Format("x {0}.{1:0}", inertger, decimals);
	}
	
	public void ChangeCarBuy(int value){
		// A value of 1 means the car is owned, so the buy button is hidden; any other value shows
		// it.
		if(value == 1){
			carBuy.SetActive(false);
		}
		else{
			carBuy.SetActive(true);
		}
	}
	
	public void ChangeCarPrice(int price){
		carPrice.text = price.ToString();	
	}
	
	public void ChangeCarName(string name){
		carName.text = name;
	}
	
	public void ChangeGold(int gold){
		lbGold.text = gold.ToString();	
	}
	
	public void OnClickBuyColorOK(){
		Garage garage = GetComponent<Garage>();
		// The price comes from the current car's colorPrice, indexed by the selected colour.
		int price = garage.car.colorPrice[carColor];
		
		GameManager.BuyItem(price);
		paint.HidePrice(carColor);
		GameManager.SaveBuyColor(carIndex, carColor);
		
		HidePopup();
		
		ChangeGold(GameManager.gold);
	}
	
	public void OnClickBuyColor(){
		// Selecting the colour already recorded for this car opens no popup.
		if(GameManager.LoadBuyColor(carIndex)==carColor){
			return;	
		}
		Garage garage = GetComponent<Garage>();
		int price = garage.car.colorPrice[carColor];
		if(!GameManager.CanBuyItem(price)){
			ShowNotEnough();
			return;
		}
		
		ShowBuyColor();
	}
	
	public void OnClickBuyCarOK(){
		Garage garage = GetComponent<Garage>();
		int price = garage.car.price;		
		GameManager.BuyItem(price);
		
		GameManager.SaveBuyCar(carIndex);
		ChangeCarBuy(1);
		
		ChangeGold(GameManager.gold);
		
		HidePopup();
		ChangeGold(GameManager.gold);
	}
	
	public void OnClickBuyCar(){
		// A car already recorded as bought opens no popup.
		if(GameManager.LoadBuyCar(carIndex)==1){
			return;
		}
		Garage garage = GetComponent<Garage>();
		if(!GameManager.CanBuyItem(garage.car.price)){
			ShowNotEnough();
			return;
		}
		
		ShowBuyCar();
	}
	
	public void OnClickPrevious(){
		// The stepped index passes through GameManager.ValidCarIndex before Garage rebuilds the
		// car for it.
		carIndex = GameManager.ValidCarIndex(carIndex-1);
		Garage garage = GetComponent<Garage>();
		garage.CreateCar(carIndex);
	}
	
	public void OnClickNext(){
		carIndex = GameManager.ValidCarIndex(carIndex+1);
		Garage garage = GetComponent<Garage>();
		garage.CreateCar(carIndex);
	}
	
	public void OnClickTheme(){
		GameManager.CarIndex = carIndex;
		GameManager.carColor = carColor;
		print("GameManager.CarIndex" + GameManager.CarIndex );
		Garage garage = GetComponent<Garage>();
		// Setting MainGUI.state to Theme makes MainGUI.Start in the Menu scene open the Theme
		// panel.
		MainGUI.state = MainGUI.State.Theme;
		GameManager.SaveCarIndex(carIndex);
		GameManager.SaveCarColorIndex(carIndex, carColor);
		Application.LoadLevel("Menu");
	}
	
	public void OnClickBack(){
		print("OnClickStage");
		GameManager.CarIndex = carIndex;
		GameManager.carColor = carColor;
		print("GameManager.CarIndex" + GameManager.CarIndex );
		Garage garage = GetComponent<Garage>();
		MainGUI.state = MainGUI.State.Theme;
		GameManager.SaveCarIndex(carIndex);
		GameManager.SaveCarColorIndex(carIndex, carColor);
		Application.LoadLevel("Menu");
	}
	
	// Use this for initialization
	void Start () 
	{
		// Car 0 is saved as bought every time the garage starts.
		GameManager.SaveBuyCar(0);
		shadow.gameObject.SetActive(false);
		HidePopup();
		
		// Gold is reloaded from storage so the label matches what purchases will be checked
		// against.
		GameManager.gold = GameManager.LoadGold();
		ChangeGold(GameManager.gold);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
