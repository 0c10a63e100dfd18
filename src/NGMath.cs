using UnityEngine;

/// <summary>
/// Float and vector comparisons with a tolerance, and signed-angle helpers.
/// </summary>
public class NGMath {
	
	// vector의 epsilon 최소값
	public const float E = 0.05f;

	public NGMath () {
	}
	
	// 두 벡터가 주어진 epsilon 을 감안하여 같은지 체크
	public static bool Equal(Vector3 a, Vector3 b, float epsilon = E) {
		return Equal(a.x, b.x, epsilon) && Equal(a.y, b.y, epsilon) && Equal(a.z, b.z, epsilon);
	}
	
	public static bool Equal(float a, float b, float epsilon = E) {
		// Exclusive bounds: a difference of exactly epsilon counts as not equal.
		return b - epsilon < a && a < b + epsilon;
	}
	
	//   from - 현재 바라보고 있는 방향
	//   to - 향햐는 방향
	//   360도와는 다른 -180 ~ 180 까지를 써야한다. 자연스러운 회전
	//   아주 정확한지는 모름
	// 각도 표현
	//     0
	// -90  90
	//    180
	public static float Angle180(Vector3 from, Vector3 to) {
		float angle = Vector3.Angle(from, to);
		
		// Sign is taken around +Z, for screen-plane angles. Parallel vectors give a cross product
		// of zero and hence 0.
		angle *= AngleDir(from, to, new Vector3(0, 0, 1));
		
		return angle;
	}
	
	public static float Angle180(float angle) {
		Debug.Log("Angle180 angle = " + angle);
		
		float newAngle = angle;
		// Wraps into [-180, 180]. 190 becomes -170; 180 and -180 stay as they are.
		while(180 < Mathf.Abs(newAngle))
			newAngle -= 360 * Mathf.Sign(newAngle);
		
		Debug.Log("Angle180 newAngle = " + newAngle);
		
		return newAngle;
	}
	
	public static float ContAngle180(Vector3 fwd, Vector3 targetDir) {
		float angle = Vector3.Angle(fwd, targetDir);
		
		// Signed angle around world up, from -180 to 180. The sign is positive when targetDir is
		// turned clockwise from fwd seen from above.
		angle *= AngleDir(fwd, targetDir, Vector3.up);
		
		return angle;
	}
	
	// 회전값을 계속 적을때. 호
	public static float ContAngle(Vector3 fwd, Vector3 targetDir) {
		float angle = Vector3.Angle(fwd, targetDir);
		
		if(AngleDir(fwd, targetDir, Vector3.up) == -1) {
			// Maps negative turns to 180–360, so the angle rises continuously all the way around.
			// The 359.9999 check folds near-360 back to about 0.
			angle = 360 - angle;
			
			if(359.9999f < angle)
				angle -= 360;
				
			return angle;
		}
		
		return angle;
	}

	/**
	 * 	// 왼쪽(외적 방향 up)으로 회전해야 하는지에 따른 정수의 값을 반환합니다.
	 *	Vector3 cross = Vector3.Cross(fwd, targetDir);
	 *	float dir = Vector3.Dot(cross, up); // 이 부분에서 약간의 값오차가 발생하는 것 같아요.
	 */
	public static int AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		Vector3 cross = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(cross, up);
		
		if (dir > 0d)
		{
		    return 1;
		} else if (dir < 0d)
		{
		    return -1;
		} else
		{
		    return 0;
		}
	}
	

	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
