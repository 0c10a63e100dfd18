/*
 * Forwards NGUI drag deltas to the SmoothFollow on Main Camera so that dragging orbits the camera.
 */
using UnityEngine;

public class ScrollButton : MonoBehaviour {
	
	bool bStart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDrag (Vector2 delta)
	{
		
		SmoothFollow smoothFollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		// If SmoothFollow is missing, both handlers do nothing, but Main Camera itself must exist.
		if(smoothFollow==null)
			return;
		smoothFollow.DragDelta(delta);
	}
	
	void OnPress( bool isDown ){
			
		SmoothFollow smoothFollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		if(smoothFollow==null)
			return;
		
		if(isDown && bStart){
			smoothFollow.Drag(Vector2.zero);
		}
	}
}
