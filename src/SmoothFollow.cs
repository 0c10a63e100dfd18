/*
 * Orbit camera that LateUpdate places behind and above target every frame. rotationY is added to
 * the target's yaw, and angle is the pitch, which the drag methods clamp to 20..80. DragDelta, or
 * DragStart then Drag then DragEnd, change both values and cancel rallback. ChangeAngle or
 * Rallback turn rallback on, so LateUpdate eases rotationY back to WantedRotationY (zero) and
 * angle to WantedAngle. distance moves toward wantedDistance at distanceSpeed and is shortened
 * when a ray from the target toward the camera hits a collider not tagged NPC.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	
	public float distance = 20.0f;
	public float height = 2.0f;
	public float targetHeight = 1.0f;
	public float angle = 45.0f;
	
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float distanceSpeed = 15.0f;
	
	public float rotationX = 0;
	public float rotationY = 0;
	
	public float WantedAngle = 45f;
	float WantedRotationY = 0f;
	public float wantedDistance = 0f;
	
	public float rayOriginDistance = 2.0f;
	
	float dragSpeedX = 10;
	float dragSpeedY = 10;
	
	bool enablePanning = false;
	
	Vector2 oldPosition;
	
	bool rallback = false;
	
	public void Rallback(){
		rallback = true;
	}
	
	public void ChangeAngle(float angle){
		
		WantedAngle = angle;
		rallback = true;
	}
	
	public void ChangeDistance(float dist){
		wantedDistance = dist;
	}
	
	public void StartPan(Vector2 position)
	{
		oldPosition = position;
	}
	
	public void DragStart(Vector2 position)
	{
		oldPosition = position;
		enablePanning = true;
	}
	
	public void Drag(Vector2 position)
	{
		if(enablePanning == false)
			return;
		
		rallback = false;
		
		Vector2 newPosition = position;
		Vector2 direction = newPosition - oldPosition;
		
		oldPosition = newPosition;

		float dirX = direction.x;
		float dirY = direction.y;

		rotationY += dirX * dragSpeedX * Time.deltaTime ;
		// Drag adds vertical motion to the pitch, while DragDelta subtracts it, so the two paths
		// tilt in opposite directions.
		angle += dirY * dragSpeedY * Time.deltaTime ;

		// Clamp example: a pitch of 85 becomes 80, and one of 10 becomes 20.
		angle = Mathf.Min(Mathf.Max(20, angle), 80);
	}
	
	public void DragEnd()
	{
		enablePanning = false;
	}
	
	public void DragDelta(Vector2 delta){
		
		rallback = false;
		
		float dirX = delta.x;
		float dirY = delta.y;

		rotationY += dirX * dragSpeedX * Time.deltaTime ;
		angle -= dirY * dragSpeedY * Time.deltaTime ;

		angle = Mathf.Min(Mathf.Max(20, angle), 80);
	}
	
	public void Rotate(float x, float y){
		rotationY = x;
		// Rotate sets the yaw offset outright but adds to the pitch without clamping.
		angle += y; 
	}

	// Use this for initialization
	void Start () { 
		// The inspector distance becomes the first target, so no zoom happens until ChangeDistance
		// is called.
		wantedDistance = distance;

	}
	
	public void EnablePanning(bool enable){
		enablePanning = enable;
	}
	
	// Update is called once per frame 
	void Update () {

	}


	void LateUpdate() {
		// Early out if we don't have a target 
		if (!target)
			return;
		
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y + rotationY;
        var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		if(wantedDistance != distance){
			// Example: with distance 20, wantedDistance 10, distanceSpeed 15 and a 0.1 s frame,
			// distance becomes 18.5. Once a step crosses the target, the sign flips and distance
			// snaps to it.
			var dir = Mathf.Sign(wantedDistance - distance);
			distance += Time.deltaTime * distanceSpeed * dir;
			if(dir != Mathf.Sign(wantedDistance - distance)){
				distance = wantedDistance;
			}
		}
		
		currentRotationAngle = wantedRotationAngle;
		
		// The camera's position from the previous frame sets the ray direction.
		Vector3 line = transform.position - target.position;
		
		// ray tracing 
		Vector3 offset = target.position + line.normalized*rayOriginDistance;
		// The ray starts rayOriginDistance out from the target along that line and is tested up to
		// 100 units.
		Ray ray = new Ray(offset, line);
		Debug.DrawLine(offset, offset+line, Color.green);
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 100))
		{
			if( hit.collider.tag != "NPC")
			{
				Debug.DrawLine(ray.origin, hit.point);
				
				float dist = (hit.point - ray.origin).magnitude;
				// Example: a hit 5 units from the origin with rayOriginDistance 2 caps distance at
				// 7. wantedDistance is unchanged, so distance grows back at distanceSpeed once the
				// view clears.
				if(dist + rayOriginDistance < distance){
					distance = dist + rayOriginDistance;				
				}
			}
		}	
		
		if(rallback){
			// smooth callback
			rotationY = Mathf.LerpAngle(rotationY, WantedRotationY, rotationDamping * Time.deltaTime);
			angle = Mathf.LerpAngle(angle, WantedAngle, rotationDamping * Time.deltaTime);
			
			// Easing ends only when both pitch and yaw are within 0.1 degrees of their targets.
			if(NGMath.Equal(angle, WantedAngle, 0.1f) && NGMath.Equal(rotationY, WantedRotationY, 0.1f)){
				rallback = false;
				print ("end rallback");
			}
		}
		
		currentHeight = wantedHeight;
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler(angle, currentRotationAngle, 0);   
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// Forward is rotated by pitch and yaw, so stepping back along it puts the camera distance
		// units away; a positive pitch lifts the camera above the target.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Always look at the target
		Vector3 temp = target.transform.position;
		// height only raises the look-at point; the camera's own height comes from pitch and
		// distance.
		temp.y = currentHeight + targetHeight;
		transform.LookAt(temp);
	}
}
