using UnityEngine;

public class InverseCamera : MonoBehaviour {

	public InverseCamera() {
	}

	private void OnPreCull() {
		// Resetting first keeps the mirror from building up across frames.
		camera.ResetWorldToCameraMatrix();
		camera.ResetProjectionMatrix();
		// Negating X mirrors the view horizontally.
		camera.projectionMatrix = camera.projectionMatrix * Matrix4x4.Scale(new Vector3(-1, 1, 1));
	}
	
	private void OnPreRender() {
		// Mirroring reverses triangle winding, so backface culling is flipped for this camera's
		// render and restored afterwards.
		GL.SetRevertBackfacing(true);
	}
	
	private void OnPostRender() {
		GL.SetRevertBackfacing(false);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
