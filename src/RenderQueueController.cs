using UnityEngine;

public class RenderQueueController : MonoBehaviour {
	public GameObject target;

	public int oldRenderQueue;
	public int order;

	public void ChangeTarget(GameObject obj) {
		target = obj;
        // Draws relative to the target's first child renderer: a queue of 3000 with order 1 gives
        // 3001. Without its own renderer, this object's child renderers take it, as in Start.
        int queue = target.GetComponentInChildren<Renderer>().material.renderQueue + order;
        Renderer[] renderers = renderer ? new Renderer[] { renderer } : GetComponentsInChildren<Renderer>();
        foreach (Renderer r in renderers) {
            r.material.renderQueue = queue;
        }
    }

	// Use this for initialization
	void Start () {
		// Without a target, order is an absolute queue. oldRenderQueue is recorded only for this
		// object's own renderer.
		if (target == null) {

            if (renderer) {
				oldRenderQueue = renderer.material.renderQueue;
				renderer.material.renderQueue = order;
			} else {
				Renderer[] renderers = GetComponentsInChildren<Renderer>();
				foreach (Renderer r in renderers) {
					r.material.renderQueue = order;
				}
			}
		} else {
			ChangeTarget(target);		
		}
	}
}
