using UnityEngine;

public class Acc : MonoBehaviour {

	/// <summary>
	/// NGUI sends true on press and false on release, so the car accelerates only while held.
	/// </summary>
	void OnPress (bool isDown)
	{
		Car player = GameObject.Find("Player").GetComponent<Car>();
		player.SetAcc(isDown);
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
