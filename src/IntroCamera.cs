using UnityEngine;

public class IntroCamera : MonoBehaviour {
	
	public Animation ani;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
