using UnityEngine;

public class ParkingZoneTrigger : MonoBehaviour 
{
	public GameObject targetMessage;
	public int animationIndex;
	public bool bSendMessage;
	public int enteredColliderCount;

	public bool enable = true;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Resets the count, because enters and exits are ignored while disabled and any old count
	/// would be stale.
	/// </summary>
	public void Enable(bool v) {
		enable = v;
		enteredColliderCount = 0;
	}

	public void Restart() {
		enteredColliderCount = 0;
	}

	void OnTriggerEnter(Collider other)
	{
		if (!enable) return;

		// Only "Player" colliders change the count, but every enter that gets past the enable
		// check still runs the message check below.
		if (other.gameObject.CompareTag("Player")) {
			enteredColliderCount ++;
		}

		if (bSendMessage) {
			if(IsEnter ()) {
				if (targetMessage) {					
					targetMessage.SendMessage("MsgEntered", animationIndex);
				}		
			}
		}
		
		print ("OnTriggerEnter : enteredColliderCount = " + enteredColliderCount);
	}

	void OnTriggerExit(Collider other)
	{
		if (!enable) return;

		// Stops at zero, so exits after Restart or Enable never make the count negative.
		if (other.gameObject.CompareTag("Player") && enteredColliderCount > 0) {
			enteredColliderCount --;
		}

		print ("OnTriggerExit : enteredColliderCount = " + enteredColliderCount);
	}

	public bool IsEnter()
	{
		// True only while exactly four Player colliders are inside.
		return enteredColliderCount == 4;
	}
}
