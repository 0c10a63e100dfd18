/*
 * Checks the DF widgets and the minimap. Each is drawn for one frame through a Host's OnGUI in a
 * fresh scene, and the test reads what lands in GUI.drawn: rects, clips, textures, angles and
 * labels. The layout numbers below work out against a 1280 by 720 screen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DFTests
{
	public class Host : MonoBehaviour
	{
		public DFElement element;
		void OnGUI() { element.Draw(); }
	}

	static void Show(DFElement e)
	{
		Play.Fresh();
		new GameObject("gui").AddComponent<Host>().element = e;
		Engine.RunFrame(0.02f);
	}

	static Texture Tex(string name) { return new Texture2D(1, 1) { name = name }; }

	static Drawn At(string texture) { return GUI.drawn.Single(d => d.texture != null && d.texture.name == texture); }

	[Fact]
	public void TextIsLabelledAtItsLaidOutRect()
	{
		Show(new DFText(DFGUI.LayOut.Center, new Rect(10, 0, 200, 50), "Stage 3", 20, Color.white));
		Assert.Equal("Stage 3", GUI.drawn.Single().text);
		// Center puts the 200 by 50 box at (1280 − 200) / 2 = 540 and (720 − 50) / 2 = 335, then
		// adds the offset of 10 and 0.
		Assert.Equal(new Rect(550, 335, 200, 50), GUI.drawn[0].rect);
	}

	[Fact]
	public void StretchImageFramesItsCentreWithOnePixelEdges()
	{
		Show(new DFStretchImage(DFGUI.LayOut.LeftTop, new Rect(10, 20, 100, 40), Enumerable.Range(0, 9).Select(i => Tex("" + i)).ToArray()));
		// Corners stay 1 by 1 and the edges take the rest: 100 − 2 = 98 wide and 40 − 2 = 38 tall.
		// Textures named 0 to 8 run row by row.
		Assert.Equal(new[] {
			new Rect(10, 20, 1, 1), new Rect(11, 20, 98, 1), new Rect(109, 20, 1, 1),
			new Rect(10, 21, 1, 38), new Rect(11, 21, 98, 38), new Rect(109, 21, 1, 38),
			new Rect(10, 59, 1, 1), new Rect(11, 59, 98, 1), new Rect(109, 59, 1, 1) },
			GUI.drawn.OrderBy(d => d.texture.name).Select(d => d.rect));
	}

	[Fact]
	public void ToggleFlipsAndCallsBackOnlyOnClicksInsideIt()
	{
		string seen = "";
		Show(new DFToggleButton(DFGUI.LayOut.RightBottom, new Rect(10, 20, 100, 40), Tex("on"), Tex("off"), e => seen += ((DFToggleButton)e).enabled ? 1 : 0));
		// RightBottom counts the offset from the far edges: 1280 − 100 − 10 = 1170 and 720 − 40 −
		// 20 = 660.
		Assert.Equal(new Rect(1170, 660, 100, 40), At("on").rect);
		Engine.Click(1200, 680);
		Assert.Equal("0", seen);
		Assert.Equal("off", GUI.drawn.Single().texture.name);
		// x 1165 lies just left of the button and y 655 just above it, so neither click flips it.
		// 1269, 699 is its last pixel inside.
		Engine.Click(1165, 680);
		Engine.Click(1200, 655);
		Assert.Equal("0", seen);
		Engine.Click(1269, 699);
		Assert.Equal("01", seen);
		Assert.Equal("on", GUI.drawn.Single().texture.name);
	}

	[Fact]
	public void MinimapScrollsWithTheCarAndKeepsEachMarkerOnItsObject()
	{
		Play.Fresh();
		GameObject car = new GameObject("DorvotroCar"), a = new GameObject("A"), b = new GameObject("B");
		car.transform.position = new Vector3(5, 0, 0);
		a.transform.position = new Vector3(167.5f, 0, 170);
		Minimap map = new GameObject("Minimap").AddComponent<Minimap>();
		map.rect = new Rect(10, 10, 200, 100);
		map.rtCrop = new Rect(0, 0, 650, 680); // one pixel a world unit; x = 5, z = 0 is the middle
		map.txBGMinimap = Tex("map");
		map.txAcc = Tex("car");
		map.txQuest = Tex("quest");
		map.placeList = new List<Place> { new Place(Tex("a"), new Rect(0, 0, 20, 20), "A") };
		Engine.RunFrame(0.02f);
		// The car's spot is (235, 300), the map's centre: −90 + 325 and −40 + 340. An object lands
		// at 235 + Δx, 300 − Δz from the car, so A at Δ(162.5, 170) centres on (397.5, 130).
		Assert.Equal(new Rect(-90, -40, 650, 680), At("map").rect);
		Assert.Equal((Rect?)map.rect, At("map").clip);
		Assert.Equal(new Rect(387.5f, 120, 20, 20), At("a").rect);
		Assert.Equal(new Rect(220, 285, 30, 30), At("car").rect);
		car.transform.position = new Vector3(167.5f, 0, 170);
		car.transform.rotation = Quaternion.Euler(0, 90, 0);
		a.transform.position = new Vector3(5, 0, 0);
		Engine.RunFrame(0.02f);
		Assert.Equal(new Rect(-252.5f, 130, 650, 680), At("map").rect);
		Assert.Equal(new Rect(62.5f, 460, 20, 20), At("a").rect);
		Assert.Equal(new Rect(220, 285, 30, 30), At("car").rect);
		Assert.Equal(90, At("car").angle, 3);
		b.transform.position = new Vector3(-320, 0, 340);
		map.AddPlace(Vector2.zero, "B");
		Engine.RunFrame(0.02f);
		// B sits at Δ(−487.5, 170) from the car, so the 30 by 30 quest marker centres on (−252.5,
		// 130).
		Assert.Equal(new Rect(-267.5f, 115, 30, 30), At("quest").rect);
		map.RemovePlace("A");
		b.transform.position = new Vector3(-157.5f, 0, 340);
		Engine.RunFrame(0.02f);
		Assert.DoesNotContain(GUI.drawn, d => d.texture.name == "a");
		Assert.Equal(new Rect(-105, 115, 30, 30), At("quest").rect);
	}

	[Fact]
	public void StageButtonLoadsTheStageItsNameGives()
	{
		Play.Fresh();
		Scenes.Register();
		Engine.LoadScene("MainMenu");
		Engine.RunFrame(0.02f);
		// The test expects the number before the colon to pick the stage that is loaded.
		Player.Do("3: OnClick");
		Assert.Equal("Stage 3", Application.loadedLevelName);
	}
}
