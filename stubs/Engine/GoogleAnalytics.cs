// Stand-in for the analytics plugin (GoogleAnalytics): instance is set while one is in the scene, and
// LogScreen prints the screen name instead of sending it.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake() { instance = this; }

	public void LogScreen(string title) { Debug.Log("Analytics screen " + title); }
}
