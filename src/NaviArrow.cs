/*
 * Points a UI arrow from the player's car toward a target by rotating it about z. The car
 * transform comes from GameManager.instance.car and is stored in a static field.
 */
using UnityEngine;

public class NaviArrow : MonoBehaviour {

	private static NaviArrow _instance;
    public static NaviArrow instance { get { return _instance; } }
    
	static public Transform origin;
    public Transform target;
    public Transform targetTest;

    public float angleT;
    
    void Start(){
        // Singleton: a duplicate in the same scene destroys itself; a scene load destroys the instance.
        if(_instance) {
        	DestroyImmediate(gameObject);
        	return;
        }
        else {
        	_instance = this;
        }
        
        CreateCar();
    }
  
    void Update(){
    	// origin stays null until GameManager and its car exist, so the lookup is retried every
    	// frame until then.
    	if(null == origin){
			CreateCar();
			
			return ;
		}
    	
    	if( null == target ) {
			return ;
		}
		
		Vector3 dir = target.position - origin.position;
        // A signed angle between the direction to the target and the car's forward, with the sign
        // taken about world up. A target directly to the right of a car facing +z gives -90.
        float angleZ = NGMath.ContAngle180(dir, origin.forward);
        
        transform.eulerAngles = new Vector3(0, 0, angleZ);
        angleT = angleZ;
		
		targetTest = target;
    }
    
    void CreateCar(){
    	if(null != GameManager.instance){
			GameObject go = GameManager.instance.car;
			
			if(go != null)
				origin = go.transform;
		}
    }
}
