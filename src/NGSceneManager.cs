/*
 * Downloads an asset bundle from a URL or path in a coroutine. On success it keeps the bundle in a
 * public field and loads the named scene. Start calls DontDestroyOnLoad, so the manager and the
 * bundle reference survive that scene change.
 */
using UnityEngine;
using System.Collections;

public class NGSceneManager : MonoBehaviour {

	public void LoadScene(string path, string sceneName) {
		
		print ("LoadScene : " + path);
		StartCoroutine(ILoadScene(path, sceneName));

	}
	
	public IEnumerator ILoadScene(string path, string sceneName) {
		
		print ("path = " + path);
		print ("sceneName = " + sceneName);
		
		WWW download = new WWW(path);
		// Yielding the WWW suspends the coroutine until the download finishes. Only then are error
		// and assetBundle read.
		yield return download;
		if(download.error != null) {
			Debug.LogError(download.error);
		} else {
			bundle = download.assetBundle;
			
	
			// The scene loads only after the bundle is assigned, because a scene packed in an
			// asset bundle can be loaded only while that bundle is loaded.
			Application.LoadLevel(sceneName);
			
			Debug.Log("Success load scene");
			

		}
		yield return null;
	}
	
	
	public AssetBundle bundle;
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
