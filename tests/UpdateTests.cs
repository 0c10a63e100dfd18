/*
 * Checks the menu's start-up flow from a downloaded Config.txt: first an update popup, then a
 * notice with an image and a link. Menu writes the config into the server folder and empties
 * Config's private keyPairs table so earlier values don't carry over. It then loads the Menu scene
 * and points the Updater's Config at a URL answered from that folder. Console output is captured
 * because OpenURL can be seen only as a logged line.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class UpdateTests
{
	static Hashtable ConfigValues()
	{
		return (Hashtable)typeof(Config).GetField("keyPairs", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	/// <summary>The menu with a freshly downloaded Config.txt of that text; then one frame.</summary>
	static void Menu(ServerTests.Server server, string config)
	{
		File.WriteAllText(Path.Combine(server.folder, "Config.txt"), config);
		ConfigValues().Clear();
		Engine.LoadScene("Menu");
		GameObject.Find("Updater").GetComponent<Config>().testURL = "http://cdn.example/Data/Config.txt";
		Engine.RunFrame(0.02f);
	}

	[Fact]
	public void MenuShowsUpdateThenNoticeWithItsImageAndLink()
	{
		Play.Fresh();
		Scenes.Register();
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		try
		{
			using ServerTests.Server server = new ServerTests.Server();
			File.WriteAllBytes(Path.Combine(server.folder, "notice.png"), new byte[] { 1, 2, 3 });
			string notice = "[Notice]\nurl=http://cdn.example/img/notice.png\nlink=http://site.example/event\n";
			Menu(server, "[System]\nversion=2\n" + notice);
			// version=2 brings up the update popup and holds the notice back until that popup is
			// closed.
			Assert.NotNull(Player.Find("Popup Update"));
			Assert.Null(Player.Find("Popup Notice"));
			Player.Do("UI Root Main: CloseUpdate");
			Assert.Null(Player.Find("Popup Update"));
			UITexture image = Player.Find("Notice").GetComponent<UITexture>();
			Assert.True(image.enabled);
			Assert.Equal(new byte[] { 1, 2, 3 }, ((Texture2D)image.mainTexture).bytes);
			Player.Do("Notice: Clicked");
			// Clicking the notice opens the link from its [Notice] section.
			Assert.Contains("OpenURL http://site.example/event\n", log.ToString());
			// the same version goes straight to the notice; no notice url shows nothing
			Menu(server, "[System]\nversion=1\n" + notice);
			Assert.Null(Player.Find("Popup Update"));
			Assert.NotNull(Player.Find("Popup Notice"));
			Menu(server, "[System]\nversion=1\n[Notice]\nlink=http://site.example/event\n");
			Assert.Null(Player.Find("Popup Update"));
			Assert.Null(Player.Find("Popup Notice"));
		}
		finally
		{
			Console.SetOut(stdout);
			// Clearing the table again keeps this test's config values out of later tests.
			ConfigValues().Clear();
		}
	}
}
