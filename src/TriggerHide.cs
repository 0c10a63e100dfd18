/*
 * While a Player-tagged collider is inside the trigger, every renderer under the listed objects is
 * disabled; leaving turns them back on.
 */
using UnityEngine;

public class TriggerHide : MonoBehaviour 
{
	public bool bShow;
	public GameObject[] objects;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag != "Player")
			return;

		foreach (GameObject obj in objects) {
			// Null entries are skipped; renderers are looked up again on each event, the object's
			// own renderer included.
			if(obj != null) {
				Renderer[] re = obj.GetComponentsInChildren<Renderer>();
				foreach(Renderer r in re) {
					r.enabled = false;
				}
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag != "Player")
			return;
				

		foreach (GameObject obj in objects) {
			if(obj != null) {
				Renderer[] re = obj.GetComponentsInChildren<Renderer>();
				foreach(Renderer r in re) {
					r.enabled = true;
				}
			}
		}
	}

}
