/*
 * Keeps parallel lists of banner image URLs and click-through links and shows or hides a target
 * panel. RandomURLIndex picks one entry and remembers its index, so ClickedBanner and GetLink
 * later use the link that matches the chosen image.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExitAdManager : MonoBehaviour {
	public GameObject target;
	public ExitAd ad;

	public delegate void delegateClickedCancel();

	delegateClickedCancel function;
	
	public void SetClickedCancel(delegateClickedCancel f) {
		function = f;
	}
	
	public void ClickedCancel() {
		Hide ();

		if (function != null)
			function();
	}
	
	int index;
	public List<string> urls;
	public List<string> links;

	public void ClickedBanner() {
		Application.OpenURL(links[index]);
	}

	/// <summary>
	/// Stops Show from activating the target again while it is already shown; Hide clears it.
	/// </summary>
	bool show = false;
	public void Exit() {
		print ("Quit");
		Application.Quit();
	}

	public void Show() {
		if (show)
			return;

		target.SetActive (true);
		show = true;
	}

	public void Hide() {
		target.SetActive (false);
		show = false;
	}

	public void AddURL(string url, string link) {
		urls.Add (url);
		links.Add (link);
	}

	public string GetLink() {
		return links[index];
	}

	public string RandomURLIndex() {
		// The integer Random.Range excludes its max, so with 3 URLs index is 0, 1 or 2; at least
		// one URL must have been added first.
		index = Random.Range(0, urls.Count);

		print ("index = " + index);
		
		return urls[index];
	}

	// Use this for initialization
	void Awake () {
		// The lists are created here, so AddURL can only be used after Awake has run.
		urls = new List<string>();
		links = new List<string>();
	}

	void Start () {
		if (target != null) {
			Hide ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
