/*
 * Runs the two ad components through engine frames and checks the results: the AdMobAndroid
 * counters and flags, the popup's active state and the lines printed to the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AdTests
{
	[Fact]
	public void NGAdmobShowsInterstitialsAndTheBanner()
	{
		Play.Fresh();
		NGAdmob.enable = true;
		new GameObject("Admob").AddComponent<NGAdmob>().maxTryCount = 3;
		Engine.RunFrame(0.02f);
		int shown = AdMobAndroid.interstitialsShown;
		AdMobAndroid.interstitialReady = false;
		NGAdmob.ShowFull();
		Engine.Run(0.6f);
		Assert.Equal(shown + 1, AdMobAndroid.interstitialsShown);
		// Each round asks again with no interstitial ready. After 1.2 s without one, readiness
		// that comes back still shows it once. After 1.7 s, with maxTryCount at 3, nothing more is
		// shown, so the count stays at two.
		for(int i = 0; i < 2; i++)
		{
			NGAdmob.ShowFull();
			AdMobAndroid.interstitialReady = false;
			Engine.Run(i == 0 ? 1.2f : 1.7f);
			AdMobAndroid.interstitialReady = true;
			Engine.Run(1f);
			Assert.Equal(shown + 2, AdMobAndroid.interstitialsShown);
		}
		NGAdmob.Hide();
		NGAdmob.Show();
		Assert.True(AdMobAndroid.bannerShown);
		NGAdmob.Hide();
		Assert.False(AdMobAndroid.bannerShown);
	}

	[Fact]
	public void ExitAdManagerShowsPicksCancelsAndQuits()
	{
		Play.Fresh();
		GameObject popup = new GameObject("Popup");
		ExitAdManager exit = new GameObject("ExitAd").AddComponent<ExitAdManager>();
		exit.target = popup;
		Engine.RunFrame(0.02f);
		Assert.False(popup.activeSelf);
		exit.Show();
		Assert.True(popup.activeSelf);
		popup.SetActive(false);
		exit.Show();
		Assert.False(popup.activeSelf);
		bool hiddenFirst = false;
		// The callback records whether the popup was already hidden when cancel ran.
		exit.SetClickedCancel(() => hiddenFirst = !popup.activeSelf);
		exit.Show();
		exit.ClickedCancel();
		exit.Show();
		Assert.True(hiddenFirst && popup.activeSelf);
		exit.AddURL("a.png", "a");
		exit.AddURL("b.png", "b");
		// Console output is caught so the OpenURL and Quit lines can be checked; the finally block
		// restores it even when an assertion fails.
		StringWriter log = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(log);
		try
		{
			string url = exit.RandomURLIndex();
			exit.ClickedBanner();
			exit.Exit();
			Assert.Contains(url, new[] { "a.png", "b.png" });
			Assert.Contains("OpenURL " + url.Replace(".png", "") + "\n", log.ToString());
			Assert.EndsWith("Quit\nQuit\n", log.ToString());
		}
		finally
		{
			Console.SetOut(stdout);
		}
	}
}
