/*
 * Drives a car forward at a fixed speed from its start position. Touching an object named Target
 * sends it back to the start with its velocity restored. Touching DorvotroCar1 freezes its
 * rigidbody, and ReStart does not undo that.
 */
using UnityEngine;

public class NPCCarMove : MonoBehaviour {

	Vector3 spawn;
	public float speed = 2.5f;

	// Use this for initialization
	void Start() {
		spawn = transform.position;
		
		rigidbody.velocity = transform.forward * speed;
	}
	

	void OnCollisionEnter(Collision other) {
		if(other.gameObject.name == "Target")
			ReStart();
		
		if(other.gameObject.name == "DorvotroCar1")
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
	}
	
	void ReStart() {
		transform.position = spawn;
		
		// Velocity is set again because the collision changed it.
		rigidbody.velocity = transform.forward * speed;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
