/*
 * Forwards enter and exit events of colliders tagged Parking to a ParkingTrigger, passing that
 * collider's forward direction for its angle check.
 */
using UnityEngine;

public class ParkingUnitTrigger : MonoBehaviour {
	public ParkingTrigger target;

	void OnTriggerEnter(Collider other) {
		if (target == null)
			return;

		if (other.tag != "Parking")
			return;

		target.Enter(other.transform.forward);
		print ("OnTriggerEnter : " + other.tag);
	}

	void OnTriggerExit(Collider other) {
		if (target == null)
			return;

		if (other.tag != "Parking")
			return;
		
		target.Exit();
		print ("OnTriggerExit : " + other.tag);
	}
}
