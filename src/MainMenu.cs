using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	public GameObject m_goLoading;
	
	// Use this for initialization
	void Start () 
	{
		// The loading overlay starts hidden. StartLoading shows it when the START button begins
		// loading GamePlay.
		if(null != m_goLoading)
		{
			m_goLoading.SetActive(false);
		}
		
		if(null != GoogleAnalytics.instance)
		{
			// The screen is logged under the loaded scene name, only when the analytics instance
			// exists.
			GoogleAnalytics.instance.LogScreen(Application.loadedLevelName);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// StageBtn sends its stage number here; loads "Stage " plus it, e.g. "Stage 3".
	/// </summary>
	void ClickedStageButton(int stage)
	{
		Application.LoadLevel("Stage " + stage);
	}
	
	public void StartLoading()
	{
		if(null != m_goLoading)
		{
			m_goLoading.SetActive(true);
		}
	}
}
