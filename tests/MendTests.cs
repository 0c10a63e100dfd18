/*
 * Drives the GamePlay and Garage scenes through the engine, then checks how the UI feeds the car
 * and the purchase, plus the digit layout of the time display. Each scene test resets the engine,
 * registers the scenes and loads one. It then runs a single frame so the scene's components have
 * started before the test uses them.
 */
using System.Linq;
using NG;
using UnityEngine;
using Xunit;

public class MendTests
{
	[Fact]
	public void GameGuiShowsSuccessAndPassesGearAndWheelOnToTheCar()
	{
		Play.Fresh();
		Scenes.Register();
		Engine.LoadScene("GamePlay");
		Engine.RunFrame(0.02f);
		GameGUI gui = GameGUI.instance;
		gui.SetMode(GameGUI.Page.Game);
		gui.ShowSuccess(2, 3, 12345, 500, 100, 600);
		SuccessGUI s = gui.m_goSuccess.GetComponent<SuccessGUI>();
		// 12345 is read as hundredths of a second: 123.45 s is 2 min 3.45 s, shown as 02:03:45.
		// The reward and bonus are shown as 500 + 100, with gold 600.
		Assert.Equal("3 02:03:45 500 + 100 600 trophy_excellent_001", string.Join(" ", s.lbTotal.text, s.lbTime.text, s.lbReward.text, s.lbBonus.text, s.lbGold.text, s.spTrophy.spriteName));
		gui.ChangeGearD(false);
		gui.ChangeHandlerAngle(-180);
		Transform wheel = Player.Find("07_Handel").transform;
		Assert.Equal(180f, wheel.eulerAngles.z, 3);
		Assert.Equal("gear_R_001", Player.Find("08_GearBG").GetComponent<UISprite>().spriteName);
		Transform car = Player.Find("Player").transform;
		Vector3 start = car.position;
		car.GetComponent<Car>().SetAcc(true);
		Engine.Run(1);
		// In reverse with the wheel turned right, the car backs up and its nose swings left.
		Assert.True(car.position.z < start.z);
		// A y rotation of 300 to 359 is a heading 1 to 60 degrees to the left of the start.
		Assert.InRange(car.eulerAngles.y, 300, 359);
		// the released wheel has wound back, so the car goes on straight
		float heading = car.eulerAngles.y;
		Engine.Run(0.5f);
		Assert.Equal(heading, car.eulerAngles.y, 3);
	}

	[Fact]
	public void BuyingACarTakesItsPriceOnce()
	{
		Play.Fresh();
		Scenes.Register();
		GameManager.SaveGold(1000000);
		Engine.LoadScene("Garage");
		Engine.RunFrame(0.02f);
		Player.Do("UI Root Garage: OnClickNext");
		int price = Player.Find("UI Root Garage").GetComponent<Garage>().car.price;
		Player.Do("UI Root Garage: OnClickBuyCar");
		Player.Do("UI Root Garage: OnClickBuyCarOK");
		Assert.Equal(1000000 - price, GameManager.gold);
		Assert.Equal(1000000 - price, GameManager.LoadGold());
	}

	[Fact]
	public void TimeOfAHundredMinutesOrMoreLeavesOutTheHundredsDigit()
	{
		Play.Fresh();
		NGGTime time = new NGGTime("g/", new NGSize(20, 30), new NGSize(10, 30), new Rect(0, 5, 10, 20));
		// (104 * 60 + 5) * 100 + 67 is 104 min 5.67 s. The expected textures show the minutes as 0
		// and 4, followed by 05 and 67, with g/10 drawn between the fields.
		time.Draw(NGGUI.LAYOUT.LayoutLT, new Rect(0, 0, 20, 30), (104 * 60 + 5) * 100 + 67);
		Assert.Equal("g/4 g/10 g/0 g/5 g/10 g/6 g/7", string.Join(" ", GUI.drawn.Where(d => d.texture != null).Select(d => d.texture.name)));
	}
}
