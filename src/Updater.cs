/*
 * Start downloads Config in a coroutine and initialises NGAdmob. When the download finishes, a
 * newer System version than the built-in one opens the Update popup; otherwise a non-empty Notice
 * url and link open the Notice popup. MainGUI.CloseUpdate calls NoticeCheck, so a notice can still
 * follow a dismissed update popup.
 */
using UnityEngine;

public class Updater : MonoBehaviour {
	
	int version = 1;
	
	public void FinishedDownload(string error){
		
		if(VersionCheck())
			return;
		
		NoticeCheck();
	}
	
	public bool NoticeCheck() {
		// check notice
		string url = Config.GetValue("Notice", "url");
		string link = Config.GetValue("Notice", "link");
		print ("url = " + url);
		
		// A missing or empty url or link returns false and shows no popup.
		if (url == null || link == null)
			return false;
		if (url.Length == 0 || link.Length == 0)
			return false;
		
		// show notice
		MainGUI gui = GameObject.Find("UI Root Main").GetComponent<MainGUI>();
		
		gui.ShowPopup(MainGUI.PopupState.Notice);
		
		gui.ShowNotice(url, link);
				
		
		return true;
	}
	
	bool VersionCheck() {
		
		int newVersion = Config.GetInt("System", "version");
		print ("version = " + version + ", newVersion = " + newVersion);
		// Example: a built-in version of 1 and a downloaded version of 2 show the Update popup and
		// skip the notice check.
		if (version < newVersion) {
			MainGUI gui = GameObject.Find("UI Root Main").GetComponent<MainGUI>();
			gui.ShowPopup(MainGUI.PopupState.Update);
			return true;
		}
			
		return false;
	}
	
	// Use this for initialization
	void Start () 
	{
		Config config = GetComponent<Config>();
		StartCoroutine(config.Download(FinishedDownload));
		
		NGAdmob.Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
