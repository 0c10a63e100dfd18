using UnityEngine;

public class CameraRotate : MonoBehaviour {

	public SmoothFollow sf;
	bool isDown = false;

	/// <summary>
	/// NGUI drag deltas go straight to SmoothFollow; Start replaces any inspector value with the
	/// one on "Main Camera".
	/// </summary>
	void OnDrag (Vector2 delta) 
	{
		sf.DragDelta(delta);
	}

	void Start () {

		sf = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
