/*
 * Checks NGGUI widgets by drawing them from a Host component's OnGUI and reading back GUI.drawn.
 * Show resets the engine, sets the GUI ratio to 1, and attaches the draw callback and an optional
 * per-frame tick. Drawn lists the names of drawn textures, optionally sorted by x so digits read
 * left to right. Clicks go through Engine.Click at screen coordinates.
 */
using System;
using System.Linq;
using NG;
using UnityEngine;
using Xunit;

public class WidgetTests
{
	const NGGUI.LAYOUT LT = NGGUI.LAYOUT.LayoutLT;

	public class Host : MonoBehaviour
	{
		public Action tick, draw;
		void Update() { if(tick != null) tick(); }
		void OnGUI() { draw(); }
	}

	static void Show(Action draw, Action tick = null)
	{
		Play.Fresh();
		NGG.SetRatio(1);
		Host h = new GameObject("gui").AddComponent<Host>();
		h.draw = draw;
		h.tick = tick;
	}

	static string Drawn(bool byX = false)
	{
		var d = GUI.drawn.Where(x => x.texture != null);
		return string.Join(" ", (byX ? d.OrderBy(x => x.rect.x) : d).Select(x => x.texture.name));
	}

	[Fact]
	public void ButtonCallsBackOnlyForClicksInsideItsLaidOutArea()
	{
		int hits = 0;
		NGButton b = new NGButton(NGGUI.LAYOUT.LayoutRB, new Rect(20, 10, 200, 80), "ui/ok", e => hits++);
		Show(() => b.Draw());
		Engine.Click(1070, 640);
		Assert.Equal(1, hits);
		// From the bottom-right on a 1280 by 720 screen: x = 1280 - 20 - 200 = 1060 and y = 720 -
		// 10 - 80 = 630.
		Assert.Equal(new Rect(1060, 630, 200, 80), GUI.drawn[0].rect);
		Engine.Click(30, 20);
		// (30, 20) is far from the button, and (1265, 715) lies in the margin past its right edge
		// at 1260.
		Engine.Click(1265, 715);
		Assert.Equal(1, hits);
	}

	[Fact]
	public void TabKeepsExactlyOneToggleOnAndDrawsItLast()
	{
		NGTab tab = new NGTab(LT, new Rect(100, 100, 300, 50));
		NGToggleButton[] t = new NGToggleButton[3];
		for(int i = 0; i < 3; i++)
			tab.Add(t[i] = new NGToggleButton(NGGUI.LAYOUT.LayoutRB, new Rect((2 - i) * 100, 0, 100, 50), "tab/on", "tab/off"));
		Show(() => tab.Draw());
		Func<string> on = () => string.Concat(t.Select(x => x.IsOn() ? 1 : 0));
		Assert.Equal("100", on());
		Engine.Click(250, 120);
		Assert.Equal("010", on());
		// Clicking the toggle that is already on leaves it on.
		Engine.Click(250, 120);
		Assert.Equal("010", on());
		Engine.RunFrame(0.02f);
		Assert.Equal("tab/off tab/off tab/on", Drawn());
		// The toggle that is on is drawn last, at t[1]'s x of 200.
		Assert.Equal(200, GUI.drawn.Last(d => d.texture != null).rect.x);
	}

	[Fact]
	public void NumbersAndTimesDrawTheirDigitTexturesInOrder()
	{
		NGNum left = new NGNum(LT, new Rect(10, 10, 0, 0), "n/{0}", 907);
		NGNum right = new NGNum(LT, new Rect(10, 10, 0, 0), "n/{0}", 907, 0, true);
		NGTime time = new NGTime(LT, new Rect(10, 10, 0, 0), "t/{0}", 74567);
		NGGTime gtime = new NGGTime("g/", new NGSize(20, 30), new NGSize(10, 30), new Rect(0, 5, 10, 20));
		Func<Action, string> draw = a => { Show(a); Engine.RunFrame(0.02f); return Drawn(true); };
		Assert.Equal("n/9 n/0 n/7", draw(() => left.Draw()));
		Assert.Equal("n/9 n/0 n/7", draw(() => right.Draw()));
		// 74567 hundredths is 745.67 s, which is 12 min 25.67 s. It is drawn as 12, 25 and 67,
		// with t/10 between the fields.
		Assert.Equal("t/1 t/2 t/10 t/2 t/5 t/10 t/6 t/7", draw(() => time.Draw()));
		Assert.Equal("g/1 g/2 g/10 g/2 g/5 g/10 g/6 g/7", draw(() => gtime.Draw(LT, new Rect(0, 0, 20, 30), 74567)));
	}

	[Fact]
	public void EditMasksAPassword()
	{
		GUIStyle gs = new GUIStyle { fontSize = 20 };
		NGEdit pw = new NGEdit(LT, new Rect(0, 0, 200, 40), null, "secret", gs, null, true);
		NGEdit plain = new NGEdit(LT, new Rect(0, 50, 200, 40), null, "secret", gs);
		Show(() => { pw.Draw(); plain.Draw(); });
		Engine.RunFrame(0.02f);
		// The password field draws one asterisk for each of the six characters.
		Assert.Equal(new[] { "******", "secret" }, GUI.drawn.Select(d => d.text));
	}

	[Fact]
	public void ImageBlinksOffThenOn()
	{
		NGImage img = new NGImage(LT, new Rect(0, 0, 10, 10), "img", 2, 1);
		Show(() => img.Draw());
		string seen = "";
		for(int i = 0; i < 9; i++)
		{
			Engine.RunFrame(0.4f);
			seen += GUI.drawn.Count;
		}
		// At 0.4 s per frame the image is not drawn for the first three frames (1.2 s). It is
		// drawn from the fourth frame to the eighth and is gone again at the ninth.
		Assert.Equal("000111110", seen);
	}

	[Fact]
	public void SpriteButtonStepsAndWrapsItsFrames()
	{
		NGSpriteButton s = new NGSpriteButton(LT, new Rect(0, 0, 50, 50), e => { }, "spr/{0}", 4, 8);
		Show(() => s.Draw(), () => s.Update(Time.deltaTime));
		string seen = "";
		for(int i = 0; i < 5; i++)
		{
			Engine.RunFrame(0.125f);
			seen += GUI.drawn[0].texture.name + " ";
		}
		// Each 0.125 s step advances one sprite and wraps from spr/3 back to spr/0. Hiding and
		// showing the button restarts it, so one step later spr/1 shows.
		Assert.Equal("spr/1 spr/2 spr/3 spr/0 spr/1 ", seen);
		s.Show(false);
		s.Show(true);
		Engine.RunFrame(0.125f);
		Assert.Equal("spr/1", GUI.drawn[0].texture.name);
	}

	[Fact]
	public void LockedCarButtonIsDisabledAndKeepsItsSelection()
	{
		int hits = 0;
		RPCarButton car = new RPCarButton(LT, new Rect(100, 100, 287, 360), "car/1", e => hits++);
		Show(() => car.Draw());
		car.Select(true);
		car.Lock(true);
		// While the button is locked, Select(false) leaves the select frame drawn, and the button
		// takes no clicks.
		car.Select(false);
		Engine.Click(200, 200);
		Assert.Equal(0, hits);
		Assert.Contains("select frame", Drawn());
		Assert.Contains("garage-lock", Drawn());
		car.Lock(false);
		car.Select(false);
		Engine.Click(200, 200);
		Assert.Equal(1, hits);
		// Once the button is unlocked and unselected, a click counts, and it is drawn with
		// opacity35 instead of the lock.
		Assert.Contains("opacity35", Drawn());
		Assert.DoesNotContain("garage-lock", Drawn());
	}
}
