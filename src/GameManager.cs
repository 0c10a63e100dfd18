/*
 * Runs one play session. Awake builds the player car from saved choices and points the follow
 * camera at it, Start claims the singleton slot and places the car at the saved or first stage,
 * and Update runs the intro timer. Static members hold the chosen car, color, theme, mode and
 * gold, and read or write PlayerPrefs under string keys, so they work without an instance. Retry
 * and InitStage reach other objects by scene name.
 */
using UnityEngine;
using System.Collections;

public class GameManager:MonoBehaviour 
{
	/// <summary>
	/// Set only in Start by the first GameManager to start; any later one destroys its own
	/// GameObject, and instance stays null until that first Start runs.
	/// </summary>
	static GameManager _instance;
	public static GameManager instance
	{
		get { return _instance; }
	}
	public int testCarIndex = -1;
	
	public int currStage = 1;
	public GameGUI gui;
	public static int stageCount = 15;
	public GameObject car;
	public GameObject inCamera;
	public GameObject outCamera;
	public GameObject[] driveCameras;
	public bool isDrive;
	
	public int m_nCarLife = 3;
	
	public Camera m_IntroCamera;
	private float m_fIntrodTime = 0.0f;
	private float m_fIntroLimitTime = 8.95f;
	
	private int totalTrophy;
	public static string[] carNames = new string[]{
		"DorvotroCar1","Player2_Sedan02", "Player5_Clasic02", "Player7_Jeep01", "Player6_Sports01"
		};
	private static int carIndex = -1;
	public static int CarIndex
	{
		get { return carIndex; }
		// Out-of-range values are ignored rather than clamped: with five car names, setting 5 or
		// -1 leaves the index unchanged.
		set
		{
			if( value < 0 || carNames.Length <= value )
				return;
			carIndex = value;
		}
	}
	
	public static int carColor = 0;
	public static int theme = 0;
	public static int mode = 0;
	public static int gold = 1500000;
	
	public static int GetClearStage(int theme, int mode)
	{
		// Keys combine both numbers, e.g. theme 1 mode 0 reads "ClearLevel 1 0"; PlayerPrefs
		// returns 0 for a key never saved.
		return PlayerPrefs.GetInt(string.Format("ClearLevel {0} {1}", theme, mode));
	}
	
	public static void SaveClearStage(int theme, int mode, int level)
	{
		PlayerPrefs.SetInt(string.Format("ClearLevel {0} {1}", theme, mode), level);
	}
	
	/// <summary>
	/// Gold must strictly exceed the price: with 100 gold, an item costing 100 cannot be bought.
	/// </summary>
	public static bool CanBuyItem(int price)
	{
		return gold > price;
	}
	
	public static bool BuyItem(int price)
	{
		if( CanBuyItem(price) == false )
			return false;

		gold -= price;
		SaveGold(gold);
		return true;
	}
	public static void SaveGold(int gold)
	{
		PlayerPrefs.SetInt("Gold", gold);
	}
	
	public static int LoadGold()
	{
		return PlayerPrefs.GetInt("Gold");
	}
	public static void SaveBuyColor(int car, int color)
	{
		PlayerPrefs.SetInt(string.Format("BuyColor {0}", car), color);
	}
	
	public static int LoadBuyColor(int car)
	{
		return PlayerPrefs.GetInt(string.Format("BuyColor {0}", car));
	}
	
	public static void SaveBuyCar(int index)
	{
		print("SaveBuyCar " + index);
		PlayerPrefs.SetInt("BuyCar " + index, 1);
	}
	
	public static int LoadBuyCar(int index)
	{
		return PlayerPrefs.GetInt("BuyCar " + index);
	}
	
	public static void SaveCarIndex(int index)
	{
		PlayerPrefs.SetInt("CarIndex", index);
	}
	
	public static int LoadCarIndex()
	{
		return PlayerPrefs.GetInt("CarIndex");
	}
	
	public static void SaveCarColorIndex(int car, int color)
	{
		PlayerPrefs.SetInt("CarColor " + car, color);
	}
	
	public static int LoadCarColorIndex(int car)
	{
		return PlayerPrefs.GetInt("CarColor " + car);
	}
	
	public static int ValidCarIndex(int index)
	{
		if( index < 0 )
			return 0;
		else if( carNames.Length <= index )
			return carNames.Length-1;
		return index;
	}
	
	public static GameObject CreateCar(int index, Vector3 pos, Quaternion rot)
	{
		if( carNames.Length <= index )
			return null;
		
		// The prefab is loaded by its carNames entry under Resources/Prefabs and renamed "Player",
		// the name Retry looks up. It is colored with the static carColor, so that must be set
		// first.
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/" + carNames[index]), pos, rot);
		go.name = "Player";
		CarManager carMng = go.GetComponent<CarManager>();
		carMng.ChangeColor(carColor);
		return go;
	}
	
	public void NextStage()
	{
		ParkingManager parking = GameObject.Find("ParkingManager").GetComponent<ParkingManager>();
		if( parking ){
			parking.ShowNextZone();		
		}
		currStage++;
		gui.ChangeStage(currStage);
		Time.timeScale = 1f;	
	}
	
	/// <summary>
	/// Resets the session in place without reloading the scene: GUI page and timer, hearts, the car
	/// moved back to ParkingManager's current zone, then throttle, gear and steering.
	/// </summary>
	public void Retry()
	{
		GameGUI.instance.SetMode(GameGUI.Page.Game);
		gui.ResetPlayTime();
		//init life
		HP life = GameObject.Find("04_Heart").GetComponent<HP>();
		life.Restore();
		//init stage
		ParkingManager park = GameObject.Find("ParkingManager").GetComponent<ParkingManager>();
		InitStage(park.currZoneNum);
		Car c = GameObject.Find("Player").GetComponent<Car>();
		c.SetAcc(false);
		
		Gear gear = GameObject.Find("08_GearBG").GetComponent<Gear>();
		gear.ChangeGear(true);
		
		Handler h = GameObject.Find("07_Handel").GetComponent<Handler>();
		h.ChangeAngle(0);
	}
	
	public void SuccessParking()
	{
		GameGUI.instance.ResultGUI(GameGUI.Result.Success);
		GameGUI.instance.SetMode(GameGUI.Page.Result);
		
		NGAdmob.ShowFull();
	}
	
	public void Fail()
	{
		GameGUI.instance.ResultGUI(GameGUI.Result.Fail);
		GameGUI.instance.SetMode(GameGUI.Page.Result);
		
		NGAdmob.ShowFull();
	}
	
	public void GameOver()
	{
		print("GameOver");
	}
	
	private IEnumerator DisplayFullBanner(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Polls every delay seconds by starting a fresh copy of itself until an interstitial is
		// ready, then displays it once.
		if( NGAdmob.isInterstitialReady() ){
			NGAdmob.DisplayInterstitial();
		}else{
			StartCoroutine(DisplayFullBanner(delay));
		}
	}
	
	private void InitStage(int stage)
	{
		print("InitStage = " + stage);
		ParkingManager parking = GameObject.Find("ParkingManager").GetComponent<ParkingManager>();
		parking.ShowZone(stage);		
		
		Transform tr = parking.GetZoneTransform(stage);
		print("InitStage position = " + tr.position);
		
		// Position and rotation come from the zone transform; zeroing both velocities keeps the
		// car from carrying motion from before the reset.
		car.transform.position = tr.position;
		car.transform.rotation = tr.rotation;
		car.rigidbody.velocity = Vector3.zero;
		car.rigidbody.angularVelocity = Vector3.zero;
		
		Time.timeScale = 1f;
	}
	
	// Use this for initialization
	void Awake () 
	{
		// A testCarIndex of 0 or more overrides the saved choice, and the color is then loaded for
		// whichever index won.
		carIndex = LoadCarIndex();
		if( 0 <= testCarIndex )
			carIndex = testCarIndex;
		carColor = LoadCarColorIndex(carIndex);
		car = CreateCar(carIndex, Vector3.zero, Quaternion.identity);
		CarManager cm= car.GetComponent<CarManager>();
		SmoothFollow smooth = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		smooth.target = car.transform;
	}
	
	// Use this for initialization
	void Start () 
	{
		if(_instance) {
			DestroyImmediate(gameObject);
			return;
		} else {
			_instance = this;
		}
		
		// A saved LastStage of 0 or 50 starts stage 1 with the intro camera and Intro page; any
		// other value resumes that stage straight into the Game page.
		if( PlayerPrefs.GetInt("LastStage") == 0 || PlayerPrefs.GetInt("LastStage") == 50 ){
			currStage = 1;
			m_IntroCamera.gameObject.SetActive(true);
			gui.SetMode(GameGUI.Page.Intro);
		}else{
			currStage = PlayerPrefs.GetInt("LastStage");
			m_IntroCamera.gameObject.SetActive(false);
			gui.SetMode(GameGUI.Page.Game);
		}
		
		InitStage(currStage);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( Input.GetKeyDown(KeyCode.Escape) )
			Application.Quit();
		
		if(null != m_IntroCamera)
		{
			// The timer only advances while the intro camera is active; once 8.95 seconds
			// accumulate, the camera is switched off and the Game page shown.
			if(m_IntroCamera.gameObject.active)
			{
				m_fIntrodTime += Time.deltaTime;
				
				if(m_fIntrodTime >= m_fIntroLimitTime)
				{
					m_IntroCamera.gameObject.SetActive(false);
					gui.SetMode(GameGUI.Page.Game);
				}
			}
		}
	}
}
