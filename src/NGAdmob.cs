/*
 * Wraps the AdMobAndroid plugin behind static calls for banner and interstitial ads, gated by the
 * static enable flag. One scene instance, kept across scene loads by Start, supplies the banner
 * placement, the retry limit and the coroutine host; the calls that need it do nothing until Start
 * has run. ShowFull requests an interstitial and then polls until it is ready.
 */
using UnityEngine;
using System.Collections;

public class NGAdmob : MonoBehaviour{
	private static NGAdmob _instance;
	public static bool enable = true;
	private static string id = "YOUR_BANNER_AD_UNIT_ID";

	private static bool init;

	//전면 광고
	private static string fullID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
	public int maxTryCount;
	private static int fullTryCount = 5;

	public AdMobAdPlacement adPosition = AdMobAdPlacement.BOTTOM_CENTER;

	public static void Init(){
		// Only the first call initialises the plugin; later calls return at once.
		if(init == true){
			return;
		}
		print("NGAdmob::Init");
		AdMobAndroid.init(id);
		init = true;
	}

	public static void CreateBanner(){
		print("NGAdmob::CreateBanner");
		if(_instance == null || !enable){
			return;
		}

		AdMobAndroid.createBanner(id, AdMobAndroidAd.BANNER, _instance.adPosition);
	}

	public static void Show(){
		if(!enable){
			return;
		}

		Debug.Log("NGAdmob:Show");

		CreateBanner();
	}

	public static void Hide(){
		print("NGAdmob::Hide");
		AdMobAndroid.hideBanner(true);

		Debug.Log("AdmobManager:Hide");
	}

	public static void RequestInterstitial(){
		if(!enable){
			return;
		}

		print("NGAdmob::RequestInterstitial");
		AdMobAndroid.requestInterstital(fullID);

		Debug.Log("AdmobManager:RequestInterstitial - " + fullID);
	}

	public static bool isInterstitialReady(){
		return AdMobAndroid.isInterstitalReady();
	}

	public static void DisplayInterstitial(){
		if(!enable){
			return;
		}

		AdMobAndroid.displayInterstital();
		
		Debug.Log("AdmobManager:DisplayInterstitial");
	}

	// delay 시간 후 재생이 미뤄짐
	public static void ShowFull(){
		if(_instance == null || !enable){
			return;
		}

		print("ShowFull " + fullTryCount);
		// The counter is reset before each request, so its starting value of 5 never limits the
		// first attempt.
		fullTryCount = 0;

		RequestInterstitial();
		_instance.StartCoroutine(_instance.Display(0.5f));
	}

	private IEnumerator Display(float delay){
		yield return new WaitForSeconds(delay);
		
		fullTryCount++;
		if(isInterstitialReady() == true){
			DisplayInterstitial();
		}
		else{
			// Checks every 0.5 seconds; with maxTryCount 5 the counter reaches 5 on the fifth
			// check at 2.5 seconds and polling stops, and a value of 0 or 1 allows a single check.
			if(fullTryCount < maxTryCount){
				StartCoroutine(Display(0.5f));
			}
			else{
				fullTryCount = 0;
			}
		}
	}

	void Start () {
		if(_instance != null){
			Debug.LogError("NGAdmob is already exist.");
			Destroy(gameObject);
		}
		else{
			_instance = this;

			DontDestroyOnLoad(gameObject);
		}
	}
}
