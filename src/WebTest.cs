/*
 * On Start, downloads the image at url and applies it as this object's main material texture.
 */
using UnityEngine;
using System.Collections;

public class WebTest : MonoBehaviour {
	public string url;


	// Use this for initialization
	void Start () {
		print ("WebTest");
		StartCoroutine (Test ());
	}



	IEnumerator Test () {

		WWW www = new WWW(url);
		yield return www;
		
		renderer.material.mainTexture = www.texture;	
	}

}
