using UnityEngine;

public class Timer : MonoBehaviour 
{
	#region private member

	float gameTime;

	#endregion

	/// <summary>
	/// 타이머상 시간을 리턴해 줍니다.
	/// </summary>
	/// <returns>타이머상 시간</returns>
	public int GetTime()
	{
		print("gameTime = " + gameTime);
		// Seconds to hundredths, truncated: 1.234 s returns 123.
		return (int)(gameTime * 100);
	}

	public void ChangeTime(int miliSecond)
	{
		// mili second : 100
		int mm = (miliSecond / 100) / 60;
		int ss = (miliSecond / 100) % 60;
		int ms = miliSecond % 100;

		UILabel lab = this.GetComponent<UILabel>();
		if(lab == null)
		{
			Debug.LogError("UILabel is null");
			return;
		}

		// Hundredths of a second: 6125 shows 01:01.25.
		lab.text = string.Format("{0:00}:{1:00}.{2:00}", mm, ss, ms);
	}

	// Use this for initialization
	void Start () 
	{
		gameTime = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Time.deltaTime follows timeScale, so the timer stops while paused.
		gameTime += Time.deltaTime;
		ChangeTime((int)(gameTime * 100));
	}

	public void ResetTime()
	{
		gameTime = 0.0f;
	}
}
