using UnityEngine;

public class Log : MonoBehaviour {
	
	static Log _instance;
	public static Log instance{
		get{return _instance;}
	}
	
	/// <summary>
	/// Appends a line to the label of the last Log whose Start has run. Before that, calls are
	/// dropped.
	/// </summary>
	public static void Print(string s){
		if(_instance==null)
			return;
		
		UILabel label = _instance.GetComponent<UILabel>();
		label.text = label.text + s + "\n";
	}
	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
