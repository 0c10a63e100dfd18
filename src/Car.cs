using UnityEngine;

/// <summary>
/// Drives the car by moving its own transform (no physics). The accelerator speeds it up towards
/// maxSpeed in drive or maxReverseSpeed backwards in reverse, the brake slows it to rest (and wins
/// when both are held), and with neither it coasts to rest at friction. It turns turnSpeed degrees
/// per unit driven at full steer, right for positive steer, so backing up turns it the other way
/// as a real car does. Its speed is kept in the rigidbody's velocity, so zeroing that stops the car.
/// </summary>
public class Car : MonoBehaviour {

	public float acceleration = 6f;
	public float brakeForce = 15f;
	public float friction = 3f;
	public float maxSpeed = 15f;
	public float maxReverseSpeed = 6f;
	public float turnSpeed = 10f;

	bool acc = false;
	bool brake = false;
	bool drive = true;
	float steer = 0f;

	public void SetAcc(bool acc){
		this.acc = acc;
	}

	public void SetBrake(bool brake){
		this.brake = brake;
	}

	/// <summary>
	/// true is drive, false is reverse.
	/// </summary>
	public void SetGear(bool drive){
		this.drive = drive;
	}

	/// <summary>
	/// -1 (full left) to 1 (full right).
	/// </summary>
	public void SetSteer(float steer){
		this.steer = steer;
	}

	// Update is called once per frame
	void Update () {
		float dt = Time.deltaTime;
		// along transform.forward, negative when backing up.
		float speed = Vector3.Dot(rigidbody.velocity, transform.forward);

		if(brake)
			speed = Mathf.MoveTowards(speed, 0, brakeForce * dt);
		else if(acc)
			speed = Mathf.MoveTowards(speed, drive ? maxSpeed : -maxReverseSpeed, acceleration * dt);
		else
			speed = Mathf.MoveTowards(speed, 0, friction * dt);

		transform.Rotate(new Vector3(0, steer * turnSpeed * speed * dt, 0));
		rigidbody.velocity = transform.forward * speed;
		transform.position += rigidbody.velocity * dt;
	}
}
