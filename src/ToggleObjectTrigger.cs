/*
 * The renderer starts hidden, is shown when any collider enters and is hidden when one exits.
 */
using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {

	void Awake()
	{
		renderer.enabled = false;
	}
	void OnTriggerEnter()
	{
			renderer.enabled = true;
	}

	void OnTriggerExit()
	{
			renderer.enabled = false;
	}


}
