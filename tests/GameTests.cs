/*
 * Plays the game through Player.Do lines, which name an object and a message, or a wait in
 * seconds, or a key. It then checks the scenes, panels, labels, saved values, car motion and
 * printed output that follow. Menu starts from the main menu and Stage from Stage 1 past its
 * intro. Park sends one trigger message to each of four Unit objects.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs a player reaches from the start, through the example's scenes and touches.</summary>
public class GameTests
{
	static void Menu()
	{
		Play.Fresh();
		MainGUI.state = MainGUI.State.Main;
		Player.Start();
	}

	static void Stage()
	{
		Play.Fresh();
		Scenes.Register();
		Engine.LoadScene("Stage 1");
		// Nine seconds gets past the intro camera, which the intro test still finds after one
		// second and no longer after nine.
		Player.Do("wait 9");
	}

	static bool Shown(string name) { return Player.Find(name) != null; }
	static Transform Car { get { return Player.Find("Player").transform; } }
	static string Text(string name) { return Player.Find(name).GetComponent<UILabel>().text; }

	/// <summary>What the game prints while it plays the line (OpenURL and Quit print what was asked).</summary>
	static string Out(string line)
	{
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		Player.Do(line);
		System.Console.SetOut(console);
		return output.ToString();
	}

	static void Park(string message)
	{
		for(int i = 0; i < 4; i++)
			Player.Do("Unit " + i + ": " + message + " Parking Collider");
	}

	[Fact]
	public void MenuLeadsThroughThemeAndModeToTheStageGrid()
	{
		Menu();
		// With this saved clear, the stage grid is expected to have three of its fifteen boards
		// with their first child hidden.
		GameManager.SaveClearStage(0, 0, 2);
		Player.Do("UI Root Main: OnClickStart");
		Player.Do("Panel Theme: OnClickBack");
		Assert.True(Shown("Panel Main"));
		Player.Do("UI Root Main: OnClickStart");
		Player.Do("Panel Theme: OnClickSadan");
		Player.Do("Panel Mode: OnClickParking");
		GameObject[] boards = Engine.FindAll("StageBoard(Clone)");
		Assert.Equal(15, boards.Length);
		Assert.Equal(3, System.Array.FindAll(boards, b => !b.transform.GetChild(0).gameObject.activeSelf).Length);
		Player.Do("Panel Stage: OnClickBack");
		Assert.True(Shown("Panel Theme"));
		Player.Do("Panel Theme: OnClickSadan");
		Player.Do("Panel Mode: OnClickTimeAttack");
		// The bracketed index picks one of the board clones; the test expects it to load Stage 3.
		Player.Do("StageBoard(Clone)[3]: OnClick");
		Assert.Equal("Stage 3", Application.loadedLevelName);
		Menu();
		Assert.Contains("OpenURL http://www.facebook.com/", Out("UI Root Main: OnClickFacebook"));
		Player.Do("UI Root Main: OnClickGarage");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void OldMenuStartShowsLoadingAndLoadsTheGame()
	{
		Play.Fresh();
		Scenes.Register();
		Engine.LoadScene("MainMenu");
		Engine.RunFrame(Player.Step);
		Assert.False(Shown("Loading"));
		// START is clicked directly. Loading must appear before the next frame loads GamePlay.
		Engine.Send(Player.Find("START"), "OnClick", null);
		Assert.True(Shown("Loading"));
		Engine.RunFrame(Player.Step);
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}

	[Fact]
	public void GarageShowsCarsAndBuysWithGold()
	{
		Menu();
		Player.Do("UI Root Main: OnClickGarage");
		int gold = GameManager.gold;
		Player.Do("UI Root Garage: OnClickNext");
		Assert.Equal("Sedan", Text("Car Name"));
		Assert.Equal("300000", Text("Car Price"));
		Assert.Equal("x 1.2", Text("Car Bonus"));
		Assert.Equal(4, Engine.FindAll("Sprite PaintItem(Clone)").Length);
		Assert.True(Shown("Buy Car"));
		Player.Do("UI Root Garage: OnClickBuyCar");
		Assert.True(Shown("Popup Buy Car"));
		Player.Do("UI Root Garage: OnClickBuyCarOK");
		Assert.False(Shown("Buy Car"));
		// The sedan costs 300000 and the paint a further 100000, so gold ends 400000 lower. The
		// refused Classic purchase leaves it there.
		Assert.Equal(gold - 300000, GameManager.gold);
		Player.Do("Sprite PaintItem(Clone)[3]: OnClick");
		Player.Do("UI Root Garage: OnClickBuyColor");
		Player.Do("UI Root Garage: OnClickBuyColorOK");
		Assert.Equal(gold - 400000, GameManager.gold);
		Assert.Equal(2, GameManager.LoadBuyColor(1));
		// Next, back and next again must land on the car after the sedan, Classic.
		Player.Do("UI Root Garage: OnClickNext");
		Player.Do("UI Root Garage: OnClickPrevious");
		Player.Do("UI Root Garage: OnClickNext");
		Assert.Equal("Classic", Text("Car Name"));
		Assert.Equal("x 1.4", Text("Car Bonus"));
		Player.Do("UI Root Garage: OnClickBuyCar");
		Assert.True(Shown("Popup Not Enough"));
		Player.Do("UI Root Garage: OnClickTheme");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Shown("Panel Theme"));
		Assert.Equal(gold - 400000, GameManager.gold);
		Assert.Equal(2, GameManager.LoadCarIndex());
	}

	[Fact]
	public void PedalsGearAndWheelDriveTheCar()
	{
		Stage();
		Vector3 start = Car.position;
		Player.Do("Acc: OnPress true");
		Player.Do("wait 1");
		Assert.True(Car.position.z > start.z + 2);
		Player.Do("Acc: OnPress false");
		Player.Do("Brake: OnPress true");
		Player.Do("wait 1");
		Vector3 stopped = Car.position;
		Player.Do("wait 1");
		Assert.Equal(stopped, Car.position);
		Player.Do("Brake: OnPress false");
		// This message to 08_GearBG switches to reverse, so the same pedal now moves the car back
		// along z. The same message is sent again below, before steering.
		Player.Do("08_GearBG: OnPress false");
		Player.Do("Acc: OnPress true");
		Player.Do("wait 1");
		Assert.True(Car.position.z < stopped.z - 2);
		Player.Do("08_GearBG: OnPress false");
		Player.Do("wait 1");
		// A press at 640, 460 and a drag of 100, −100 are expected to give a heading between 1 and
		// 90 degrees and a move to positive x.
		Player.Do("07_Handel: OnPress true 640,460");
		Player.Do("07_Handel: OnDrag 100,-100");
		Player.Do("wait 0.5");
		float heading = Car.eulerAngles.y;
		Assert.InRange(heading, 1f, 90f);
		Assert.True(Car.position.x > 0);
		Player.Do("07_Handel: OnPress false");
		Player.Do("wait 1");
		Assert.Equal(0f, Player.Find("07_Handel").transform.eulerAngles.z);
		Player.Do("Acc: OnPress false");
		// Six seconds off the pedal lets the car roll to a stop, checked by one more second
		// without movement.
		Player.Do("wait 6");
		Vector3 rest = Car.position;
		Player.Do("wait 1");
		Assert.Equal(rest, Car.position);
	}

	[Fact]
	public void CameraFollowsOrbitsZoomsAndResets()
	{
		Stage();
		Transform cam = Player.Find("Main Camera").transform;
		Player.Do("Acc: OnPress true");
		Player.Do("wait 1");
		Vector3 back = Car.position - cam.position;
		// While following, the camera keeps 14 to 14.3 units behind the car on the ground plane.
		Assert.InRange(new Vector3(back.x, 0, back.z).magnitude, 14f, 14.3f);
		Player.Do("Camera Rotate: OnDrag 100,0");
		Assert.InRange(cam.eulerAngles.y, 5f, 60f);
		// Zooming swaps the sprite to the zoom-in button and pulls the camera out to 35 units.
		Player.Do("Zoom: OnClick");
		Player.Do("wait 2");
		Assert.Equal("bttn_zoomin_001", Player.Find("Zoom").GetComponent<UISprite>().spriteName);
		Assert.InRange((Car.position - cam.position).magnitude, 34.9f, 35.1f);
		Player.Do("Camera Reset: OnClick");
		Player.Do("wait 4");
		Assert.InRange(cam.eulerAngles.y, -0.2f, 0.2f);
	}

	[Fact]
	public void ParkingFacingTheZoneMovesOnAndTheLastZoneSucceeds()
	{
		Stage();
		ParkingManager parking = Player.Find("ParkingManager").GetComponent<ParkingManager>();
		Assert.Equal(1, parking.currZoneNum);
		// Facing away at 180 degrees, entering and leaving all four triggers must not advance the
		// zone.
		Car.rotation = Quaternion.Euler(0, 180, 0);
		Park("OnTriggerEnter");
		Park("OnTriggerExit");
		Assert.Equal(1, parking.currZoneNum);
		// Facing forward, entering the triggers moves zone 1 to zone 2. It shows only the new
		// zone, saves LastStage as 2 and points the NaviArrow at it.
		Car.rotation = Quaternion.identity;
		Park("OnTriggerEnter");
		Assert.Equal(2, parking.currZoneNum);
		Assert.True(Shown("Parking zone 2"));
		Assert.False(Shown("Parking zone 1"));
		Assert.Equal(2, PlayerPrefs.GetInt("LastStage"));
		Assert.Equal(Player.Find("Parking zone 2").transform, Player.Find("NaviArrow").GetComponent<NaviArrow>().target);
		// ShowZone(50) makes that zone current, and parking in it is expected to show Success.
		parking.ShowZone(50);
		Park("OnTriggerEnter");
		Assert.True(Shown("Success"));
	}

	[Fact]
	public void ThreeHitsTakeTheHeartsAndFail()
	{
		Stage();
		// Each hit by an NPC Car takes one heart, Heart 3 first. The third hit shows Fail with
		// Heart 1 hidden.
		Player.Do("Player: OnCollisionEnter NPC Car");
		Assert.False(Shown("Heart 3"));
		Player.Do("Player: OnCollisionEnter NPC Car");
		Assert.False(Shown("Fail"));
		Player.Do("Player: OnCollisionEnter NPC Car");
		Assert.True(Shown("Fail"));
		Assert.False(Shown("Heart 1"));
	}

	[Fact]
	public void IntroPauseResumeRetryAndBackToMenu()
	{
		Play.Fresh();
		Scenes.Register();
		Engine.LoadScene("Stage 1");
		Player.Do("wait 1");
		Assert.True(Shown("Intro Camera"));
		Assert.False(Shown("Game"));
		Player.Do("wait 8");
		Assert.False(Shown("Intro Camera"));
		UILabel timer = Player.Find("Timer").GetComponent<UILabel>();
		string time = timer.text;
		Player.Do("wait 1");
		Assert.NotEqual(time, timer.text);
		// Pausing freezes the timer text and sets timeScale to 0; resuming sets it back to 1.
		Player.Do("Pause Button: OnClick");
		time = timer.text;
		Player.Do("wait 1");
		Assert.True(Shown("Pause"));
		Assert.Equal(time, timer.text);
		Assert.Equal(0f, Time.timeScale);
		Player.Do("UI Root Game: OnClickResume");
		Assert.True(Shown("Game"));
		Assert.False(Shown("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Player.Do("Acc: OnPress true");
		Player.Do("wait 1");
		Player.Do("Pause Button: OnClick");
		// Retry from the pause screen puts the car back on Parking zone 0 and the timer back to
		// 00:00.
		Player.Do("Retry: OnClick");
		Assert.Equal(Player.Find("Parking zone 0").transform.position, Car.position);
		Assert.StartsWith("00:00", timer.text);
		Player.Do("Pause Button: OnClick");
		Player.Do("Resume: OnClick");
		Assert.True(Shown("Game"));
		Assert.Contains("Quit", Out("key Escape"));
		Player.Do("UI Root Game: OnClickStage");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void BackToTheMenuAndIntoAStageAgainPlaysTheNewStage()
	{
		Menu();
		Player.Do("UI Root Main: OnClickStart");
		Player.Do("Panel Theme: OnClickSadan");
		Player.Do("Panel Mode: OnClickParking");
		Player.Do("StageBoard(Clone)[1]: OnClick");
		Player.Do("wait 9");
		// Leaving must drop the game UI and print no Error in the next tenth of a second, before
		// the same stage is entered again.
		Player.Do("UI Root Game: OnClickStage");
		Assert.False(Shown("UI Root Game"));
		Assert.DoesNotContain("Error", Out("wait 0.1"));
		Player.Do("StageBoard(Clone)[1]: OnClick");
		Player.Do("wait 1");
		Assert.True(Shown("Intro Camera"));
		Player.Do("wait 8");
		Assert.StartsWith("00:00", Text("Timer"));
		// The new stage must use the new car as the NaviArrow origin and target Parking zone 1
		// again.
		Assert.Equal(Car, NaviArrow.origin);
		Assert.Equal(Player.Find("Parking zone 1").transform, Player.Find("NaviArrow").GetComponent<NaviArrow>().target);
		Player.Do("Acc: OnPress true");
		Player.Do("wait 1");
		for(int i = 0; i < 3; i++)
			Player.Do("Player: OnCollisionEnter NPC Car");
		// Retry after failing must not print FACEBOOK. It must put the car back on zone 0 and show
		// Heart 3 again.
		Assert.DoesNotContain("FACEBOOK", Out("Fail Retry: OnClick"));
		Assert.Equal(Player.Find("Parking zone 0").transform.position, Car.position);
		Assert.True(Shown("Heart 3"));
	}
}
