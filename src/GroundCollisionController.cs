using UnityEngine;

/// <summary>
/// Has no members and adds no behaviour to its object.
/// </summary>
public class GroundCollisionController : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
