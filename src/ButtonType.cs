/*
 * Turns a click on the attached object into a game action picked by the inspector-set button kind.
 * The actions are scene loads for start and main menu, a GameManager retry, GameGUI page and zoom
 * changes, and a camera reset on SmoothFollow. OnClick has no caller in this code, so it runs when
 * another component sends that message to the object.
 */
using UnityEngine;

public class ButtonType : MonoBehaviour 
{
	public enum BUTTONTYPE
	{
		START,
		FACEBOOK,
		SUCCESSMAIN,
		FAILRETRY,
		GAMEPLAYPAUSE,
		PAUSEPLAY,
		PAUSEMAIN,
		PAUSERETRY,
		CAMERAZOOM,
		CAMERADEFULT,
	};
	public BUTTONTYPE m_eButtonType = BUTTONTYPE.FACEBOOK;
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
				
	}
	
	void OnClick()
	{
		switch(m_eButtonType)
		{
		case BUTTONTYPE.FACEBOOK:
		{
			Debug.Log("FACEBOOK");
			break;
		}
		case BUTTONTYPE.START:
		{	
			Application.LoadLevel("GamePlay");

			// The loading overlay is turned on right after the GamePlay load request, through the
			// MainMenu component on the object named 00Menu.
			MainMenu MM = (MainMenu)GameObject.Find("00Menu").GetComponent(typeof(MainMenu));
			
			if(null != MM)
			{
				MM.StartLoading();
			}
			break;
		}
		
		case BUTTONTYPE.SUCCESSMAIN :
		case BUTTONTYPE.PAUSEMAIN :
			Application.LoadLevel("MainMenu");
			break;
		
		case BUTTONTYPE.FAILRETRY :
		case BUTTONTYPE.PAUSERETRY :
			if( null != GameManager.instance )
				GameManager.instance.Retry();
			break;
		
		case BUTTONTYPE.GAMEPLAYPAUSE:
			if( null != GameGUI.instance )
				GameGUI.instance.SetMode(GameGUI.Page.Pause);
			break;
		
		case BUTTONTYPE.PAUSEPLAY :
			if( null != GameGUI.instance )
				GameGUI.instance.SetMode(GameGUI.Page.Game);
			break;
		
		case BUTTONTYPE.CAMERAZOOM :
			if( null != GameGUI.instance )
				GameGUI.instance.ZoomButtonClick();
			break;
			
		case BUTTONTYPE.CAMERADEFULT :
		{
			SmoothFollow SF = (SmoothFollow)GameObject.Find("Main Camera").GetComponent(typeof(SmoothFollow));
			SF.Rallback();
			break;
		}//case BUTTONTYPE.CAMERADEFULT
		
		}//switch(m_eButtonType)
	}//void OnClick()
}
