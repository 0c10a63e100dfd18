using UnityEngine;

/// <summary>
/// Plays clip ani once, after delay seconds, counted only while enabled.
/// </summary>
public class ObjectAnimation : MonoBehaviour {

	public AnimationClip ani;
	public float delay;
	
	private bool enable;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!enable)
			return;		
		
		// Once delay goes negative it never plays again.
		if(0 <= delay) { 
			delay -= Time.deltaTime;
			if(delay < 0) {
				
				animation.Play(ani.name);
			}
		}
	
	}
	
	public void Enable(bool enable) {
		this.enable = enable;
	}
}
