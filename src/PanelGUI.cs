using UnityEngine;

public class PanelGUI : MonoBehaviour 
{
	/// <summary>
	/// MainGUI.ShowPanel calls this after activating the panel. Subclasses refresh their gold
	/// labels here.
	/// </summary>
	public virtual void Show(){
		
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
