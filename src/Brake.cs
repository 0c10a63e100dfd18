using UnityEngine;

public class Brake : MonoBehaviour {

	/// <summary>
	/// NGUI sends true on press and false on release, so braking lasts only while held.
	/// </summary>
	void OnPress (bool isDown)
	{
		Car player = GameObject.Find("Player").GetComponent<Car>();
		player.SetBrake(isDown);
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
