/*
 * Spawns the selected car at startPosition and fills the GarageGUI on this object with its name,
 * price, colors, bonus, purchase state and saved color. CreateCar stores the index in
 * GameManager.CarIndex first. It returns null without rebuilding when a car exists and the index
 * is unchanged; otherwise it destroys the old car before spawning the new one.
 */
using UnityEngine;

public class Garage : MonoBehaviour {

	public Transform startPosition;
	public CarManager car;

	public CarManager CreateCar(int index)
	{
		int s = GameManager.CarIndex;
		GameManager.CarIndex = index;

		if(car != null && s == GameManager.CarIndex)
		{
			return null;	
		}
		print("CarateCar : " + index);

		if(car != null)
		{
			Destroy(car.gameObject);
		}

		car = GameManager.CreateCar(index, startPosition.position, startPosition.rotation).GetComponent<CarManager>();

		GarageGUI garageGUI = GetComponent<GarageGUI>();
		garageGUI.carIndex = index;
		garageGUI.ChangeCarName(car.name);
		garageGUI.ChangeCarPrice(car.price);
		garageGUI.CreateColorItem(car.colors, car.colorPrice);
		garageGUI.ChangeBonus(car.bonus);

		int found = GameManager.LoadBuyCar(GameManager.CarIndex);
		garageGUI.ChangeCarBuy(found);
		garageGUI.SelectColor(GameManager.LoadBuyColor(index));

		return car;
	}

	public void ChangeColor(int carIndex, int color)
	{
		if(car == null)
			return;

		car.ChangeColor(color);
	}
	
	// Use this for initialization
	void Start () 
	{
		car = CreateCar(GameManager.LoadCarIndex());
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
