using UnityEngine;

public class CollisionController : MonoBehaviour {

    public int demage = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider collider)
    {//충돌체크
    }
}
