/*
 * Loads an asset bundle from a local file path and downloads bundle bytes from a URL to a file,
 * reporting each outcome to a callback as the request's error string, null on success.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGAssetBundleManager : MonoBehaviour {

	public delegate void delegateDownLoaded(string error);

	/// <summary>
	/// Returns the running download's progress, or -1 when no DownloadScenes request is active.
	/// </summary>
	public float GetDownloadRatio(){
		if(isDownloading){
			return download.progress;
		}
		else{
			return -1;
		}
	}

	public IEnumerator LoadAssetBundle(string path, delegateDownLoaded function){
		string url = "file://" + path;
		WWW download = new WWW (url);
		yield return download;
		if(download.error != null){
			Debug.LogError(download.error);
		}
		else{
			bundle = download.assetBundle;
		}
		function(download.error);
	}

	WWW download;
	bool isDownloading;
	AssetBundle bundle;
	public IEnumerator DownloadScenes(string url, string name, delegateDownLoaded function){
		// A call made while another download runs ends at once without calling function.
		if(isDownloading){
			print("DownloadScenes : isDownloading...");
			yield break;            
		}
		
		download = new WWW (url);
		print ("DownloadScenes("+ url +")");
		isDownloading = true;
		
		yield return download;
		
		isDownloading = false;
		
		if (download.error == null){
			// name is used directly as the file path, so that file is created or overwritten.
			SaveAssetBundle(download.bytes, name);
		}
		
		function(download.error);
	}
	
	private void SaveAssetBundle(byte[] byteData, string path){
		FileStream stream = new FileStream(path, FileMode.Create);
		stream.Seek(0, SeekOrigin.Begin);
		stream.Write(byteData, 0, byteData.Length);
		stream.Close();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
