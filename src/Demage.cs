/*
 * Every collision is logged. When the collider is tagged NPC or Demage, the hp of the HP component
 * on 04_Heart drops by one through ChangeHP. Below 1, Fail is called on the GameManager object's
 * component.
 */
using UnityEngine;

public class Demage : MonoBehaviour {

	void OnCollisionEnter(Collision collision) {
		
		Debug.Log("other.collider.tag : " + collision.collider.tag + ", " + collision.collider.name);
		
		if(null == GameObject.Find("04_Heart"))
			return;
		
		if(null == GameObject.Find("04_Heart").GetComponent<HP>())
			return;
		
		HP hp = GameObject.Find("04_Heart").GetComponent<HP>();
		int heart = hp.hp;

		if("NPC" == collision.collider.tag || "Demage" == collision.collider.tag) {
			hp.ChangeHP(--heart);
			
			if(heart < 1)
			{
				GameManager gm = GameObject.Find("GameManager").GetComponent<GameManager>();
				gm.Fail ();
			}
		}
	
	}
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
