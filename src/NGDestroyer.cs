using UnityEngine;
using System.Collections;

public class NGDestroyer : MonoBehaviour {
	public float delay;

	private IEnumerator DestroyWithDelay(float delay){
		yield return new WaitForSeconds(delay);
		
		Destroy (gameObject);
	}

	// Use this for initialization
	void Start () {
		// A delay of zero or less never destroys the object.
		if(0 < delay){
			StartCoroutine(DestroyWithDelay(delay));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}




}
