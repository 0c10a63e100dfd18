/*
 * Static game settings: per-stage time tables and the selected car, which is saved in PlayerPrefs
 * and cached in carIndex for building the car's scene object name.
 */
using UnityEngine;

public class RP3D  {
	public const int maxStageChallenge = 8;

	public static bool useOil = false;
	public static bool useHeart = false;

	public static bool showNotice = false;

	public static int[] goldTimes = {300, 135, 56, 150, 76, 66, 100, 230};
	public static int[] limitTime = {180, 180, 180, 180, 180, 180, 150, 180, 120, 120,
										150, 180, 180, 30, 180, 120, 120, 180, 120, 180,
										120, 180, 150, 180, 240, 300, 180, 240, 300, 240};

	/// <summary>
	/// Read from PlayerPrefs once, when the class is first used.
	/// </summary>
	static int carIndex = GetCarIndex();
	public static int GetCarIndex() {
		
		int st = PlayerPrefs.GetInt("SelectedCar");
		// A missing key reads as 0, so the default car is 1.
		if (st < 1)
			st = 1;

		return st;
	}

	public static void ChangeCar(int index) {
		PlayerPrefs.SetInt("SelectedCar", index);
		// GetCarName reads this cached value, not PlayerPrefs. It starts as the saved choice.
		carIndex = index;
	}

	public static string GetCarName() {
		// carIndex 3 gives "DorvotroCar3".
		return "DorvotroCar" + carIndex;
	}
	// Use this for initialization
	void Start () {

	}

	public static void LoadTextures(Texture[] textures, string format, int count) {
		for (int i = 0; i < count; i ++) {
			// format needs a {0} slot: "tex{0}" with count 2 loads tex0 and tex1; textures must
			// hold at least count entries.
			textures[i] = Resources.Load(string.Format(format, i), typeof(Texture2D)) as Texture2D;
		}
	}

	public static Car GetDorvotroCar() {
		// Gives null when no scene object has the selected car's name.
		GameObject Dorvotro = GameObject.Find(GetCarName());
		if (Dorvotro == null)
			return null;
		
		return Dorvotro.GetComponent<Car>();	
	}

}
