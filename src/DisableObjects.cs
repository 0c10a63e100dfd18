/*
 * Hides every Renderer on theObject and its children while something is inside this object's
 * trigger, and shows them again on exit; the renderer list is gathered once in Start.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {

	public GameObject theObject;

	Renderer[] renders;

	void Start()
	{
		Component[] comps = theObject.transform.GetComponentsInChildren(typeof(Renderer));
		renders = new Renderer[comps.Length];
		for(int i = 0; i < comps.Length; i++)
		{
			renders[i] = comps[i] as Renderer;
		}

		if(renders == null)
			renders = new Renderer[0];
	}

	void OnTriggerEnter()
	{
		foreach(Renderer r in renders)
		{
			r.enabled = false;
		}
	}

	void OnTriggerExit()
	{
		foreach(Renderer r in renders)
		{
			r.enabled = true;
		}
	}
}
