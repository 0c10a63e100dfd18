/*
 * Manages files in Application.persistentDataPath: downloads files and scene bundles there, checks
 * for and deletes them, and loads a saved bundle. DownloadScenes saves sceneName.unity3d under the
 * data path, the same name LoadAssetBundle later reads. The loaded bundle name sits in a static
 * field so repeated loads of the same scene skip reading. Outcomes reach callers as a callback
 * error string or a Loaded message.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGFileManager : MonoBehaviour {

	public delegate void delegateDownLoaded(string error);

	private delegateDownLoaded function;

	private string url = "http://cdn.studio.example/RP3D/RP3DCappuccino/";
	
	public float GetDownloadRatio(){
		if(isDownloading){
			return download.progress;
		}
		else{
			return -1;
		}
	}

	public static void SaveFile(byte[] byteData, string path){
		FileStream stream = File.Open(path, FileMode.Create);
		stream.Seek(0, SeekOrigin.Begin);
		stream.Write(byteData, 0, byteData.Length);
		stream.Close();
	}

	public static string LocalPath(string path){
		// Keeps only the file name, so 'some/dir/a.png' maps to the data path plus '/a.png'.
		string filename = Path.GetFileName(path);
		return GetDataPath () + "/" + filename;
	}

	public IEnumerator DownLoad(string path, delegateDownLoaded function = null){
		string filename = Path.GetFileName(path);
		print("DownLoad filename = " + filename);
		
		string localPath = LocalPath(path);
		print ("DownLoad localPath = " + localPath);

		// 파일이 있다면
		if(File.Exists(localPath) == true){
			// An existing file is not fetched again and reports string.Empty, while a completed
			// fetch reports the request error, null on success.
			if(function != null){
				function(string.Empty);
			}
		}
		else{
			WWW www = new WWW (path);
			yield return www;
			if(www.error == null)
				SaveFile(www.bytes, localPath);
			
			if(function != null){
				function(www.error);
			}
		}
	}

	WWW download;
	bool isDownloading;
	AssetBundle bundle;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Delete(string name){
		// Delete adds the .unity3d extension itself, while ExistFile expects the full file name.
		string path = GetDataPath() + "/" + name + ".unity3d";
		File.Delete(path);
	}

	public bool ExistFile(string name){
		string path = GetDataPath() + "/" + name;
		print("ExistFile : path = " + path);
		return File.Exists(path);
	}

	// 현재 로드된 bundle의 name
	private static string LoadedAssetBundleName = string.Empty;

	// sceneName은 .unity3d가 붙지 않은 상태로 들어옴
	public IEnumerator LoadAssetBundle(string sceneName){
		print ("LoadAssetBundle : sceneName = " + sceneName);
		print ("LoadAssetBundle : LoadedAssetBundleName = " + LoadedAssetBundleName);

		// The static name is shared by all instances and is set only after a successful load, so a
		// failed load is tried again on the next call.
		if(LoadedAssetBundleName.CompareTo(sceneName) != 0){
			string filename = sceneName + ".unity3d";
			
			string url = "file://" + GetDataPath () + "/" + filename;
			
			WWW download = new WWW (url);
			yield return download;
			if(download.error != null){
				Debug.LogError(download.error);
				// SendMessage reaches a Loaded method on components of this GameObject, with true
				// when the bundle is ready or already loaded.
				SendMessage("Loaded", false);
			}
			else{
				print ("LoadAssetBundle : url " + url);
				// Unload(false) frees the previous bundle but keeps assets already loaded from it.
				if(bundle)
					bundle.Unload(false);
				bundle = download.assetBundle;
				SendMessage("Loaded", true);
				
				Debug.Log ("LoadAssetBundle bundle: " + bundle);
				
				LoadedAssetBundleName = sceneName;
				print ("LoadAssetBundle : sceneName " + sceneName);
			}
		}
		else{
			SendMessage("Loaded", true);
		}
	}
	
	public IEnumerator DownloadScenes(string sceneName, delegateDownLoaded function){
		// A concurrent call ends without calling function; otherwise function is always called, so
		// it must not be null.
		if(isDownloading){
			print("DownloadScenes : isDownloading...");
			yield break;            
		}
		
		string filename = sceneName + ".unity3d";
		download = new WWW (url + filename);
		print ("DownloadScenes("+ url + filename +")");
		isDownloading = true;
		
		yield return download;
		
		isDownloading = false;
		
		if (download.error == null){
			SaveAssetBundle(download.bytes, filename);
		}
		
		function(download.error);
	}
	
	public static string GetDataPath(){
		return UnityEngine.Application.persistentDataPath;
	}
	
	private void SaveAssetBundle(byte[] byteData, string filename){
		string path = GetDataPath () + "/" + filename;
		FileStream stream = new FileStream(path, FileMode.Create);
		stream.Seek(0, SeekOrigin.Begin);
		stream.Write(byteData, 0, byteData.Length);
		stream.Close();
	}
}
