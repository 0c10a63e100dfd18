/*
 * Drives a stage's HUD pages and the game clock. SetMode shows at most one of the game, pause or
 * result roots and sets Time.timeScale to run or freeze play, while ResultGUI picks the success or
 * fail panel inside the result page. Click handlers route to GameManager or to scene loads, and
 * the other calls pass values to scene objects found by name, such as the gear, the handle and the
 * camera.
 */
using UnityEngine;

/// <summary>
/// One instance for each stage scene; switches between pages and forwards time calls to
/// timer.
/// </summary>
public class GameGUI : MonoBehaviour {

	#region public members
	public enum Page
	{
		Intro,
		Game,
		Result,
		Pause
	}
	
	public enum Result
	{
		Success,
		Fail
	}
	
	public static GameGUI instance { get { return _instance;} }
	public Timer timer;
	#endregion
	
	#region private updatable members
	static GameGUI _instance;

	/// <summary>
	/// Page.Intro has no branch in SetMode, so it hides all three roots and leaves timeScale as it
	/// was.
	/// </summary>
	Page m_ePageMode = Page.Game;
	Result m_eResultMode;

	public UILabel m_ulbStateValue;
	public GameObject m_goGame;
	public GameObject m_goResult;
	public GameObject m_goPause;
	public GameObject m_goSuccess;
	public GameObject m_goFail;
	public UISprite m_uspZoom;

	public int GetTime()
	{
		return timer.GetTime();
	}

	public void OnClickResume()
	{
		Time.timeScale = 1;
		HideAll();
	}

	public void OnClickStage()
	{
		Application.LoadLevel("Menu");
	}

	public void OnClickSuccessRetry()
	{
		GameManager.instance.Retry();
	}

	public void OnClickSuccessNext()
	{
		GameManager.instance.NextStage();
		// Going back to the game page restarts time that the result page had frozen.
		SetMode(Page.Game);
	}

	public void ShowSuccess(int award, int total, int time, int reward, int bonus, int gold)
	{
		m_goSuccess.GetComponent<SuccessGUI>().Show(award, total, time, reward, bonus, gold);
	}

	public void ChangeGearD(bool isDrive)
	{
		GameObject.Find("08_GearBG").GetComponent<Gear>().ChangeGear(isDrive);
	}

	public void ChangeHandlerAngle(float angle)
	{
		GameObject.Find("07_Handel").GetComponent<Handler>().ChangeAngle(angle);
	}

	public void ChangeTime(int ms)
	{
		timer.ChangeTime(ms);
	}

	public void ChangeStage(int stage)
	{
		m_ulbStateValue.text = stage.ToString();
	}

	void HideAll()
	{
		SetMode(Page.Game);
	}
	#endregion

	#region updatable functions
	void Start()
	{
		// The double negation uses Unity's object test, false for destroyed objects. A second copy
		// in the same scene destroys itself; a scene load destroys the instance with the rest.
		if(!!_instance)
		{
			GameObject.DestroyImmediate(gameObject);
			return;
		}
		else
		{
			_instance = this;
		}

		// Starting on the game page resets timeScale to 1, undoing a freeze left by an earlier
		// pause or result.
		HideAll();
	}

	void Update()
	{
	}

	void OnGUI()
	{
		if(null != m_ulbStateValue)
		{
			ParkingManager parking = GameObject.Find("ParkingManager").GetComponent<ParkingManager>();
			if(null != parking)
			{
				// This runs on every GUI event and overwrites the label, so text set by
				// ChangeStage lasts only until the next OnGUI.
				m_ulbStateValue.text = parking.currZoneNum.ToString();
			}
		}
	}

	public void SetMode(Page ePage) 
	{
		m_ePageMode = ePage;
		m_goGame.SetActive(false);
		m_goResult.SetActive(false);
		m_goPause.SetActive(false);

		switch(m_ePageMode)
		{
		case Page.Game:		m_goGame.SetActive(true);	Time.timeScale = 1.0f;	break;
		case Page.Pause:	m_goPause.SetActive(true);	Time.timeScale = 0.0f;	break;
		case Page.Result:	m_goResult.SetActive(true);	Time.timeScale = 0.0f;	break;
		}
	}

	public void ResultGUI(Result eResult)
	{
		m_goSuccess.SetActive(false);
		m_goFail.SetActive(false);

		m_eResultMode = eResult;

		switch(m_eResultMode)
		{
		case Result.Success:	m_goSuccess.SetActive(true);	break;
		case Result.Fail: 	m_goFail.SetActive(true);	break;
		}
	}

	public void ResetPlayTime()
	{
		timer.ResetTime();
	}

	public void ZoomButtonClick()
	{
		SmoothFollow camera = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();

		// The sprite name holds the zoom state. The zoom-out sprite switches to zoom-in at
		// distance 35, zoom-in switches back at 20, and any other name does nothing.
		if(m_uspZoom.spriteName == "bttn_zoomout_001")
		{
			m_uspZoom.spriteName = "bttn_zoomin_001";
			camera.ChangeDistance(35);
		}
		else if(m_uspZoom.spriteName == "bttn_zoomin_001")
		{
			m_uspZoom.spriteName = "bttn_zoomout_001";
			camera.ChangeDistance(20);
		}
	}
	#endregion
}
