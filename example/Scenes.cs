/*
 * Builds every scene and prefab of the game in code. Register maps scene names and Resources paths
 * to builder methods. Each prefab is built once when it is registered, and each scene is built
 * whenever it is loaded. Builders create objects through Make and Add, wire components by setting
 * the fields their scripts read, and end with Services. The engine awakes built objects only after
 * a builder returns, so every field set here is already in place when Awake runs.
 */
using System;
using UnityEngine;

/// <summary>
/// The engine's part of the game that engine scenes would hold: builds each scene's objects in code, with
/// the fields the inspector would set, and the prefabs the scripts load. Missing art is left blank.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// This is the number of Unity's built-in UI layer.
	/// </summary>
	public const int UILayer = 5;

	public static void Register()
	{
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Garage", GarageScene);
		Engine.RegisterScene("GamePlay", Game);
		// "Stage 1" to "Stage N" all use the same builder as "GamePlay".
		for(int i = 1; i <= GameManager.stageCount; i++)
			Engine.RegisterScene("Stage " + i, Game);
		Engine.RegisterScene("MainMenu", OldMenu);
		for(int i = 0; i < GameManager.carNames.Length; i++)
		{
			// Each lambda needs its own copy of the index, because all of them would otherwise
			// share the one loop variable and see its final value.
			int index = i;
			Engine.RegisterPrefab("Prefabs/" + GameManager.carNames[i], go => CarPrefab(go, index));
		}
		Engine.RegisterPrefab("Prefabs/Sprite PaintItem", PaintItemPrefab);
		Engine.RegisterPrefab("Prefabs/StageBoard", StageBoardPrefab);
	}

	/// <summary>
	/// A child takes its parent's layer when it is made, so a root's layer must be set before its
	/// children are created. A child made inactive is not awoken with the scene.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static T Button<T>(string name, GameObject parent, ButtonType.BUTTONTYPE type) where T : Component
	{
		T c = Add<T>(name, parent);
		(c as ButtonType ?? c.gameObject.AddComponent<ButtonType>()).m_eButtonType = type;
		return c;
	}

	/// <summary>The ad manager lives on from the first scene that holds it; analytics is in each scene.</summary>
	static void Services(bool ads = false)
	{
		// Only Menu and OldMenu pass true, so they are the only scenes that create the ad object,
		// with five tries.
		if(ads)
			Make("NGAdmob").AddComponent<NGAdmob>().maxTryCount = 5;
		Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();
	}

	static void Menu()
	{
		GameObject root = Make("UI Root Main");
		// This is set before any child is made, so Make copies layer 5 to every panel and label
		// under the root.
		root.layer = UILayer;
		MainGUI gui = root.AddComponent<MainGUI>();
		PanelGUI main = Add<PanelGUI>("Panel Main", root);
		PanelGUI rank = Add<PanelGUI>("Panel Rank", root);
		// The stage panel starts inactive and is not awoken with the rest of the scene.
		StageGUI stage = Add<StageGUI>("Panel Stage", root, false);
		// This load finds the board because Register builds the prefabs before any scene is
		// loaded.
		stage.stagePrefab = (GameObject)Resources.Load("Prefabs/StageBoard");
		stage.lbGold = Add<UILabel>("Gold", stage.gameObject);
		ThemeGUI theme = Add<ThemeGUI>("Panel Theme", root);
		theme.lbGold = Add<UILabel>("Gold", theme.gameObject);
		ModeGUI mode = Add<ModeGUI>("Panel Mode", root);
		mode.lbGold = Add<UILabel>("Gold", mode.gameObject);
		// The order of this array is the order in which MainGUI sees its panels.
		gui.panels = new GameObject[] { main.gameObject, rank.gameObject, stage.gameObject, theme.gameObject, mode.gameObject };
		GameObject update = Make("Popup Update", root);
		GameObject notice = Make("Popup Notice", root);
		gui.notice = Add<ExitAd>("Notice", notice);
		gui.notice.gameObject.AddComponent<UITexture>();
		gui.popups = new GameObject[] { update, notice };
		Config config = Add<Config>("Updater");
		// The updater reads Config.txt through a file URL, which resolves in the folder
		// Player.Start sets as current.
		config.useTestURL = true;
		config.testURL = "file://Config.txt";
		config.gameObject.AddComponent<Updater>();
		Services(true);
	}

	static void StageBoardPrefab(GameObject go)
	{
		StageBoard board = go.AddComponent<StageBoard>();
		board.goLock = Make("Lock", go);
		board.spTrophy = Add<UISprite>("Trophy", go);
		board.lbStageNum = Add<UILabel>("StageNum", go);
		board.lbLapTime = Add<UILabel>("LapTime", go);
	}

	static void GarageScene()
	{
		GameObject root = Make("UI Root Garage");
		root.layer = UILayer;
		GarageGUI gui = root.AddComponent<GarageGUI>();
		Garage garage = root.AddComponent<Garage>();
		// Start Position is a root object outside the UI root, so Report never lists it.
		garage.startPosition = Make("Start Position").transform;
		gui.lbGold = Add<UILabel>("Gold", root);
		gui.carName = Add<UILabel>("Car Name", root);
		gui.carPrice = Add<UILabel>("Car Price", root);
		gui.carBonus = Add<UILabel>("Car Bonus", root);
		gui.view = Add<UIScrollView>("Scroll View", root);
		gui.view.verticalScrollBar = Add<UIScrollBar>("Scroll Bar", gui.view.gameObject);
		gui.paint = Add<PaintGUI>("Paint", gui.view.gameObject);
		gui.carBuy = Make("Buy Car", root);
		// The three buy popups are children of this one object, which GarageGUI holds as shadow.
		gui.shadow = Add<GaragePopup>("Popup", root);
		gui.shadow.buyCar = Make("Popup Buy Car", gui.shadow.gameObject);
		gui.shadow.buyColor = Make("Popup Buy Color", gui.shadow.gameObject);
		gui.shadow.notEnough = Make("Popup Not Enough", gui.shadow.gameObject);
		Services();
	}

	static void PaintItemPrefab(GameObject go)
	{
		PaintItem item = go.AddComponent<PaintItem>();
		item.color = Add<UISprite>("Color", go);
		item.select = Make("Select", go);
		item.price = Make("Price", go);
		item.lbPrice = Add<UILabel>("Label", item.price);
	}

	static readonly string[] carTitles = { "Dorvotro", "Sedan", "Classic", "Jeep", "Sports" };

	static void CarPrefab(GameObject go, int index)
	{
		CarManager car = go.AddComponent<CarManager>();
		car.name = carTitles[index];
		// Price and bonus grow with the index: index 2, "Classic", costs 600000 with a 1.4 bonus.
		car.price = index * 300000;
		car.bonus = 1f + index * 0.2f;
		car.render = go.AddComponent<Renderer>();
		// colors and colorPrice pair by index, so white is free and black costs 150000. Each color
		// gets its own material, named "Sedan 2" for example.
		car.colors = new Color[] { Color.white, new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 0, 0) };
		car.colorPrice = new int[] { 0, 50000, 100000, 150000 };
		car.materials = new Material[car.colors.Length];
		for(int i = 0; i < car.materials.Length; i++)
			car.materials[i] = new Material { name = car.name + " " + i };
		car.inCamera = Make("In Camera", go);
		car.driveCameras = new GameObject[] { Make("Drive Camera", go) };
		go.AddComponent<Car>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<Demage>();
		go.AddComponent<Collider>();
		// The child collider tagged "Parking" is separate from the car's own collider on the root
		// object.
		Add<Collider>("Parking Collider", go).tag = "Parking";
	}

	static void Game()
	{
		// The cameras are root objects outside the UI root and are not listed by Report.
		Add<Camera>("Main Camera").gameObject.AddComponent<SmoothFollow>();
		Camera intro = Add<Camera>("Intro Camera");
		Add<Camera>("UI Camera").gameObject.layer = UILayer;
		GameObject root = Make("UI Root Game");
		root.layer = UILayer;
		GameGUI gui = root.AddComponent<GameGUI>();
		gui.m_goGame = Make("Game", root);
		gui.m_goResult = Make("Result", root);
		gui.m_goPause = Make("Pause", root);
		gui.timer = Add<Timer>("Timer", gui.m_goGame);
		gui.timer.gameObject.AddComponent<UILabel>();
		gui.m_ulbStateValue = Add<UILabel>("Stage Value", gui.m_goGame);
		HP hp = Add<HP>("04_Heart", gui.m_goGame);
		// There are three heart objects, one for each bar of HP.
		hp.bars = new GameObject[] { Make("Heart 1", hp.gameObject), Make("Heart 2", hp.gameObject), Make("Heart 3", hp.gameObject) };
		Gear gear = Add<Gear>("08_GearBG", gui.m_goGame);
		gear.gameObject.AddComponent<UISprite>().spriteName = "gear_D_001";
		gear.bar = Make("Gear Bar", gear.gameObject);
		gear.posGearD = new Vector3(0, 20, 0);
		gear.posGearR = new Vector3(0, -20, 0);
		Add<Handler>("07_Handel", gui.m_goGame).rotSpeed = 180f;
		Add<Acc>("Acc", gui.m_goGame);
		Add<Brake>("Brake", gui.m_goGame);
		Add<CameraRotate>("Camera Rotate", gui.m_goGame);
		Add<ScrollButton>("Scroll", gui.m_goGame);
		Button<ButtonType>("Pause Button", gui.m_goGame, ButtonType.BUTTONTYPE.GAMEPLAYPAUSE);
		// Zoom carries both a UISprite and a ButtonType. Its sprite name starts at the zoom-out
		// picture.
		gui.m_uspZoom = Button<UISprite>("Zoom", gui.m_goGame, ButtonType.BUTTONTYPE.CAMERAZOOM);
		gui.m_uspZoom.spriteName = "bttn_zoomout_001";
		Button<ButtonType>("Camera Reset", gui.m_goGame, ButtonType.BUTTONTYPE.CAMERADEFULT);
		Button<ButtonType>("Resume", gui.m_goPause, ButtonType.BUTTONTYPE.PAUSEPLAY);
		Button<ButtonType>("Retry", gui.m_goPause, ButtonType.BUTTONTYPE.PAUSERETRY);
		Button<ButtonType>("Main", gui.m_goPause, ButtonType.BUTTONTYPE.PAUSEMAIN);
		SuccessGUI success = Add<SuccessGUI>("Success", gui.m_goResult);
		gui.m_goSuccess = success.gameObject;
		// Four title objects are made, named "Title 0" to "Title 3".
		success.goTitle = new GameObject[4];
		for(int i = 0; i < 4; i++)
			success.goTitle[i] = Make("Title " + i, gui.m_goSuccess);
		success.spTrophy = Add<UISprite>("Trophy", gui.m_goSuccess);
		success.lbTotal = Add<UILabel>("Total", gui.m_goSuccess);
		success.lbTime = Add<UILabel>("Time", gui.m_goSuccess);
		success.lbReward = Add<UILabel>("Reward", gui.m_goSuccess);
		success.lbBonus = Add<UILabel>("Bonus", gui.m_goSuccess);
		success.lbGold = Add<UILabel>("Gold", gui.m_goSuccess);
		gui.m_goFail = Make("Fail", gui.m_goResult);
		Button<ButtonType>("Fail Retry", gui.m_goFail, ButtonType.BUTTONTYPE.FAILRETRY);
		NaviArrow arrow = Add<NaviArrow>("NaviArrow");
		ParkingManager parking = Add<ParkingManager>("ParkingManager");
		parking.arrow = arrow;
		// There are 51 zones in a zigzag: even zones at x 0 and odd zones at x 20, each 15 further
		// along z. Zone 3 sits at (20, 0, 45) and zone 50 at (0, 0, 750).
		parking.zones = new GameObject[51];
		for(int i = 0; i < parking.zones.Length; i++)
		{
			ParkingTrigger zone = Add<ParkingTrigger>("Parking zone " + i);
			zone.transform.position = new Vector3(i % 2 == 0 ? 0 : 20, 0, i * 15);
			// Each zone gets four unit triggers whose target is that zone.
			for(int u = 0; u < 4; u++)
				Add<ParkingUnitTrigger>("Unit " + u, zone.gameObject).target = zone;
			parking.zones[i] = zone.gameObject;
		}
		// This lone collider tagged "NPC" stands for the traffic the car can hit.
		Add<Collider>("NPC Car").tag = "NPC";
		// The GameManager is made last, with the GUI and the intro camera already built for it.
		GameManager manager = Add<GameManager>("GameManager");
		manager.gui = gui;
		manager.m_IntroCamera = intro;
		Services();
	}

	static void OldMenu()
	{
		MainMenu menu = Add<MainMenu>("00Menu");
		menu.m_goLoading = Make("Loading", menu.gameObject);
		// MainMenu sits on both 00Menu and the Main Camera.
		Add<Camera>("Main Camera").gameObject.AddComponent<MainMenu>();
		Add<ButtonType>("START").m_eButtonType = ButtonType.BUTTONTYPE.START;
		Add<ButtonType>("FACEBOOK").m_eButtonType = ButtonType.BUTTONTYPE.FACEBOOK;
		for(int i = 1; i <= GameManager.stageCount; i++)
			Add<StageBtn>(i.ToString());
		Services(true);
	}
}
