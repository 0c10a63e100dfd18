using UnityEngine;

/// <summary>
/// Steering wheel. A drag turns it around its pivot on screen, within one full turn either way.
/// When released, it winds back to centre at rotSpeed degrees per second.
/// </summary>
public class Handler : MonoBehaviour {
	public float rotSpeed = 1.0f;
	public bool isDown = false;
	
	float angle = 0f;
	
	Camera guiCam;
	Vector3 vPivot; // pivot point in screen coordinate.
	
	Vector3 vDownDir;
	
	public void ChangeAngle(float angle){
		this.angle = angle;
		transform.eulerAngles = new Vector3(0, 0, angle);
		// Steer value is -angle/360, so 180 degrees gives -0.5.
		SetSteer(-angle/360f);
	}
	
	void OnPress (bool isDown) {
		this.isDown = isDown;
		if (isDown){
			vDownDir = new Vector3(UICamera.currentTouch.pos.x, UICamera.currentTouch.pos.y, 0) - vPivot;// in screen coordinate
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		Vector3 vNewDir = new Vector3(UICamera.currentTouch.pos.x, UICamera.currentTouch.pos.y, 0) - vPivot;// in screen coordinate
		
		// add additional angle 
		angle += NGMath.Angle180(vDownDir, vNewDir);
		angle = Mathf.Max( -360, Mathf.Min(angle, 360) );
        transform.eulerAngles = new Vector3(0, 0, angle);

        // The next drag step measures from here, so angle builds up step by step rather than from
        // the press point.
        vDownDir = vNewDir;
		
		SetSteer(-angle/360f);
	}
	
	// Use this for initialization
	void Start () {
		guiCam = NGUITools.FindCameraForLayer (gameObject.layer);
		// The pivot is computed once, so if the wheel later moves on screen it still turns around
		// the old point.
		vPivot = guiCam.WorldToScreenPoint (transform.position); // convert world to screen coordinate.
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isDown == false){ // if not touched.
			
			if(transform.eulerAngles.z != 0){
				float rot = -Mathf.Sign(angle)*rotSpeed*Time.deltaTime;
				
                // Lands exactly on zero instead of overshooting it.
                if (Mathf.Abs(angle) < Mathf.Abs(rot))
                    rot = -angle;

				transform.Rotate(new Vector3(0, 0, rot));
				angle += rot;
				
				SetSteer(-angle/360f);
			}
		}
	}
	
	void SetSteer(float fAngle){
		Car car = GameObject.Find("Player").GetComponent<Car>();
		car.SetSteer(-angle/360f);
	}
}
