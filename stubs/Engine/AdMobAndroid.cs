// Stand-in for the ad plugin (AdMobAndroid): no ads are served. A requested interstitial becomes ready
// and is shown once; a banner is created and hidden. Each call prints what it does.
using UnityEngine;

public enum AdMobAndroidAd { BANNER }

public enum AdMobAdPlacement { BOTTOM_CENTER }

public static class AdMobAndroid
{
	public static bool bannerShown;
	public static bool interstitialReady;
	public static int interstitialsShown;

	public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }

	public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		bannerShown = true;
		Debug.Log("AdMob banner " + unitId + " " + type + " at " + placement);
	}

	public static void hideBanner(bool hide)
	{
		bannerShown = !hide;
		Debug.Log("AdMob banner hidden " + hide);
	}

	public static void requestInterstital(string unitId)
	{
		interstitialReady = true;
		Debug.Log("AdMob interstitial requested " + unitId);
	}

	public static bool isInterstitalReady() { return interstitialReady; }

	public static void displayInterstital()
	{
		if(!interstitialReady)
			return;
		interstitialReady = false;
		interstitialsShown++;
		Debug.Log("AdMob interstitial shown");
	}
}
