using UnityEngine;

public class ParkingTrigger : MonoBehaviour {
	public int enterdUnitCount;

	// Use this for initialization
	void Start () {
		enterdUnitCount = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Called once per wheel trigger. The check runs only when the count becomes exactly 4, so a
	/// bad angle there waits until a wheel leaves and re-enters.
	/// </summary>
	public void Enter(Vector3 dir) {
		enterdUnitCount ++;
		print ("enterdUnitCount = " + enterdUnitCount);

		if(enterdUnitCount == 4) {
			float angle = Vector3.Angle(transform.forward, dir);
			print ("angle = " + angle);
			if( angle < 90 ) {		//내적하여 각도 < 90face 이면 같은 방향을 바라보고 있는 상태이다.
				SuccessParking();
			}
		}
	}

	public void Exit() {
		// Stops at zero, so extra exits never make the count negative.
		if(enterdUnitCount > 0) {
			enterdUnitCount --;
			print ("enterdUnitCount = " + enterdUnitCount);
		}

	}

	public void SuccessParking() {
		Debug.Log ("SuccessParking");
		// Reset first so the next zone starts counting from zero.
		enterdUnitCount = 0;

		ParkingManager mgr = GameObject.Find ("ParkingManager").GetComponent<ParkingManager>();
		if (null != mgr) {
			// Below zone 50 the next zone is shown; otherwise GameManager finishes the stage.
			if (50 > mgr.currZoneNum) {
				if (null != mgr) {
					mgr.ShowNextZone();
				}			
			} else {
				GameManager.instance.SuccessParking();
			}
		}
	}


}
