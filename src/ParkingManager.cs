/*
 * Shows one parking zone at a time, points the navigation arrow at it and logs the stage to
 * analytics. ShowNextZone hides every zone, advances currZoneNum, saves it under LastStage and
 * then shows the new zone.
 */
using UnityEngine;

public class ParkingManager : MonoBehaviour {
	public GameObject[] zones;
	public NaviArrow arrow;
	public int currZoneNum;

	public Transform GetZoneTransform(int zoneNum) {
		print("GetZoneTransform " + zoneNum);
		// Zone numbers here are 1-based: zoneNum 1 returns zones[0], and numbers outside the array
		// give null.
		int index = zoneNum - 1;
		if (index < 0 || zones.Length <= index)
			return null;

		return zones[index].transform;
	}

	public void ShowNextZone() {
		HideZone();
		currZoneNum++;
		PlayerPrefs.SetInt ("LastStage", currZoneNum);
		ShowZone(currZoneNum);
	}


	void Awake() {
		for (int i = 0; i < zones.Length; i ++) {
			// Empty slots are filled by scene name built from the array index, so an empty
			// zones[2] looks for "Parking zone 2".
			if (!zones[i])
				zones[i] = GameObject.Find("Parking zone " + i);
		}
	}

	// Use this for initialization
	void Start () {
		HideZone();
		ShowZone(currZoneNum);
	}

	// Update is called once per frame
	void Update () {

	}

	public void HideZone() {
		foreach (var obj in zones) {
			obj.SetActive(false);
		}
	}

	public void ShowZone(int zoneNum) {
		// Unlike GetZoneTransform, the number is used directly as the array index; when out of
		// range nothing is shown and currZoneNum keeps its old value.
		int index = zoneNum;
			if (index < 0 || zones.Length <= index) {
			print ("zone is null. zoneNum" + zoneNum);
				return;
			}
		currZoneNum = zoneNum;
			zones[index].SetActive(true);

		if (arrow != null) {
			//arrow 는 존재하지 않는 경우가 있으므로 반드시 체크해야함. (ex. 펌프에 있을때)
			arrow.target = zones[index].transform;
		}

		if (null != GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen(Application.loadedLevelName + " Stage - " + currZoneNum);
		}
	}


}
