/*
 * Shows a downloaded banner image and opens its stored link when clicked. Show hides the texture
 * and starts DownloadAd; the image appears only once the download has finished, and on an error it
 * stays hidden and only the error is logged.
 */
using UnityEngine;
using System.Collections;

public class ExitAd : MonoBehaviour {
	public string link;

	public void Clicked() {
		Application.OpenURL (link);
	}

	public void Show(string url, string link) {
		this.link = link;

		UITexture uiTexture = GetComponent<UITexture>();
		uiTexture.enabled = false;

		print ("url = " + url);
		StartCoroutine(DownloadAd(url));
	}

	IEnumerator DownloadAd (string url) {

		WWW www = new WWW(url);
		yield return www;

		// The texture is assigned and the component re-enabled only when the download finished
		// without error.
		if (www.error == null) {
			
			UITexture uiTexture = gameObject.GetComponent<UITexture>();	
			uiTexture.mainTexture = www.texture;



			UITexture tex = GetComponent<UITexture>();
			tex.enabled = true;
		} else {
			print ("DownloadAd : " + www.error);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
