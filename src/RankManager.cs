using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankData
{
	public int rank;
	public string id;
	public int medals;
	public int totalLapTime;

	public RankData(int rank, string id, int medals, int totalLapTime)
	{
		this.rank = rank;
		this.id = id;
		this.medals = medals;
		this.totalLapTime = totalLapTime;
	}

	public override string ToString()
	{
		return "rank : " + rank + ", id : " + id + ", medals : " + medals + ", TotalLapTime : " + totalLapTime;
	}
}

public class StageRankData
{
	public int stage;
	public string id;
	public int lapTime;

	public StageRankData(int stage, string id, int lapTime)
	{
		this.stage = stage;
		this.id = id;
		this.lapTime = lapTime;
	}

	public override string ToString()
	{
		return "stage : " + stage + ", id : " + id + ", lapTime : " + lapTime;
	}
}

public class ScoreData
{
	public int theme;
	public int medals;
	public int stage;
	public int lapTime;

	/// <summary>
	/// Arguments come in theme, stage, medals, lapTime order, which differs from the field order.
	/// </summary>
	public ScoreData(int theme, int stage, int medals, int lapTime)
	{
		this.theme = theme;
		this.stage = stage;
		this.medals = medals;
		this.lapTime = lapTime;
	}

	public override string ToString()
	{
		return "medals : " + medals + ", stage : " + stage + ", lapTime : " + lapTime;
	}
}

public class RankManager
{
    /// <summary>
    /// Receives the shared rankDatas list itself, or null on failure.
    /// </summary>
    public delegate void delegateRankData(List<RankData> datas);
    public delegate void delegateStageRankData(List<StageRankData> datas);
	public delegate void delegateResultLapTime(bool success);
	/// <summary>
	/// Receives the raw response body, or null when the request failed.
	/// </summary>
	public delegate void delegateResultCreateID(string text);
	public delegate void delegateResultUseHeart(int heart);
	
	// singleton
	static RankManager instance;
    /// <summary>
    /// Assigns fresh lists to the static fields, so every construction replaces the shared lists;
    /// lists already passed to callbacks keep their contents but stop being updated.
    /// </summary>
    public RankManager()
    {
        rankDatas = new List<RankData>();
        stageRankDatas = new List<StageRankData>();
    }

    public static RankManager Instance
    {
        get
        {
			if (instance == null) 
			{
				instance = new RankManager();
			}
            return instance;
        }
    }

	static string functionURL = "http://ranking.example/ori/";
	static List<RankData> rankDatas;
	static List<StageRankData> stageRankDatas;
	delegateStageRankData funcRecieveGetStageRank;
    delegateRankData funcRankData;

	/// <summary>
	/// Filled from entry 0's TotalUser by GetRankWithNick and GetMyRank; stays 0 until one of them
	/// succeeds.
	/// </summary>
	int totalUser;

	public void Add(RankData data)
	{
		rankDatas.Add(data);
	}

	public List<RankData> GetRankData()
	{
		// Returns the live shared list, so a later ranking request changes what the caller holds.
		return rankDatas;
	}

	public IEnumerator CreateAccount(string nick, string pw, delegateResultCreateID function)
	{
		Debug.Log("CreateAccount : " + nick);
		// Nick and password are URL-escaped; the callback gets whatever text comes back, without
		// parsing.
		string url = functionURL + "CreateAccount.aspx?nick=" + WWW.EscapeURL(nick) + "&pw=" + WWW.EscapeURL(pw);
		WWW www = new WWW(url); 
		yield return www;

		if( www.error == null)
		{
			function(www.text);
			Debug.Log("yield CreateID : " + www.text);
		}
		else
		{
			function(null);
			Debug.Log("Error : " + www.error);
		}
	}

	/// <summary>
	/// Same request shape as CreateAccount against the CreatePassward endpoint.
	/// </summary>
	public IEnumerator CreatePassword(string nick, string pw, delegateResultCreateID function)
	{
		Debug.Log("CreatePassword : " + nick);
		string url = functionURL + "CreatePassward.aspx?nick=" + WWW.EscapeURL(nick) + "&pw=" + WWW.EscapeURL(pw);
		WWW www = new WWW(url); 
		yield return www;

		if( www.error == null)
		{
			function(www.text);
			Debug.Log("yield CreatePassword : " + www.text);
		}
		else
		{
			function(null);
			Debug.Log("Error : " + www.error);
		}
	}
	
	/// <summary>
	/// Takes no input; the callback gets the raw body or null.
	/// </summary>
	public IEnumerator GetGuest(delegateResultCreateID function)
	{
		Debug.Log("GetGuest");
		string url = functionURL + "GetGuest.aspx";
		WWW www = new WWW(url); 
		yield return www;

		if( www.error == null)
		{
			function(www.text);
			Debug.Log("yield GetGuest : " + www.text);
		}
		else
		{
			function(null);
			Debug.Log("Error : " + www.error);
		}
	}
	
	public IEnumerator Login(string nick, string pw, delegateResultCreateID function)
	{
		Debug.Log("Login : " + nick);
		string url = functionURL + "Login.aspx?nick=" + WWW.EscapeURL(nick) + "&pw=" + WWW.EscapeURL(pw);
		WWW www = new WWW(url); 
		yield return www;

		if( www.error == null)
		{
			function(www.text);
			Debug.Log("yield Login : " + www.text);
		}
		else
		{
			function(null);
			Debug.Log("Error : " + www.error);
		}
	}

	public IEnumerator GetTotalDataWithNick(string nick, delegateResultCreateID function)
	{
		Debug.Log("GetTotalDataWithNick : " + nick);
		string url = functionURL + "GetTotalDataWithNick.aspx?nick=" + WWW.EscapeURL(nick);
		WWW www = new WWW(url); 
		yield return www;

		if( www.error == null)
		{
			function(www.text);
			Debug.Log("yield GetTotalDataWithNick : " + www.text);
		}
		else
		{
			function(null);
			Debug.Log("Error : " + www.error);
		}
	}
	
	public IEnumerator LapTimeWithNick(string nick, int theme, int stage, int medals, int lapTime, delegateResultCreateID function)
	{
		Debug.Log("LapTimeWithNick : " + nick);
		// Only the nick is escaped; the integers are appended as decimal text.
		string url = functionURL + "LapTimeWithNick.aspx?nick=" + WWW.EscapeURL(nick) 
			+ "&theme=" + theme + "&stage=" + stage + "&medals=" + medals + "&lapTime=" + lapTime;
		WWW www = new WWW(url); 
		yield return www;

		if( www.error == null)
		{
			function(www.text);
			Debug.Log("yield GetTotalDataWithNick : " + www.text);
		}
		else
		{
			function(null);
			Debug.Log("Error : " + www.error);
		}
	}

	public IEnumerator CreateID(string id, string nick, delegateResultCreateID function)
    {
        Debug.Log("CreateID : " + id);
        string url = functionURL + "CreateID.aspx?id=" + WWW.EscapeURL(id) + "&nick=" + WWW.EscapeURL(nick);
        WWW www = new WWW(url); 
        yield return www;

        if( www.error == null)
        {
			function(www.text);
            Debug.Log("yield CreateID : " + www.text);
        }
        else
        {
			function(null);
            Debug.Log("Internet connect error");
        }
    }

	public IEnumerator LapTime(int theme, int stage, int medals, int lapTime, delegateResultLapTime funcResultLapTime)
    {
        // The nick comes from PlayerPrefs "Nick" rather than a parameter, and the same endpoint as
        // LapTimeWithNick is called.
        string url = functionURL + "LapTimeWithNick.aspx?nick=" + WWW.EscapeURL(PlayerPrefs.GetString("Nick")) 
			+ "&theme=" + theme + "&stage=" + stage + "&medals=" + medals + "&lapTime=" + lapTime;
		Debug.Log("LapTime:url = " + url);

        WWW www = new WWW(url); 
        yield return www;

        if( www.error == null)
        {
			// Success means the body is exactly "0"; any other body, or a transport error, reports
			// false.
			if( www.text == "0" )
            {
				Debug.Log("LapTime: Success");
				funcResultLapTime(true);
			}  
			else
			{
				funcResultLapTime(false);
			}
        }
        else
        {
			funcResultLapTime(false);
        }
    }

	public IEnumerator GetRankWithNick(string nick, delegateRankData funcRankData)
    {
		Debug.Log("GetRankWithNick : " + nick);
		
		string url = functionURL + "GetRankWithNick.aspx?nick=" + WWW.EscapeURL(nick);
		WWW www = new WWW(url); 
		yield return www;
		
		if( www.error == null)
		{
			Debug.Log("GetMyRank = " + www.text);
			// A body equal to this error text gives null; any difference in spacing or order falls
			// through to parsing.
			if( www.text.ToString().CompareTo("{ \"rank\": 0, \"nick\": \"error\" }") == 0 )
			{
				Debug.LogError("GetMyRank");
				funcRankData(null);
			}
			else
			{
				rankDatas.Clear();
				NGJson js = new NGJson(www.text);
				// Reads entries 0 through count minus two as rank rows, so 11 entries yield 10
				// rows; a non-numeric rank, TMC or TLT makes int.Parse throw, and the callback is
				// never called.
				for(int i=0;i<js.GetCount()-1;i++)
				{
					RankData data = new RankData(int.Parse(js.GetData(i, "rank")), js.GetData(i, "nick") 
							, int.Parse(js.GetData(i, "TMC")), int.Parse(js.GetData(i, "TLT")));
					rankDatas.Add(data);
				}
				
				// The total user count is taken from the first entry.
				totalUser = int.Parse(js.GetData(0, "TotalUser"));
				
				funcRankData(rankDatas);
			}
		}
		else
		{
			funcRankData(null);
		}
    }

	public IEnumerator GetMyRank(string id, delegateRankData funcRankData) 
    {
        // An empty id is replaced by the device's unique identifier before the request.
        if (id.Length <= 0)
            id = SystemInfo.deviceUniqueIdentifier;
		string url = functionURL + "GetRank2.aspx?id=" + id;
		
        WWW www = new WWW(url); 
        yield return www;

		// Cleared before the error check, so on a transport error the shared list is empty when
		// the callback gets null.
		rankDatas.Clear();
		if( www.error == null)
        {
            Debug.Log("GetMyRank = " + www.text);
			if( www.text.ToString().CompareTo("{ \"rank\": 0, \"nick\": \"error\" }") == 0 )
            {
				Debug.LogError("GetMyRank");
				funcRankData(null);
			}
            else
            {
                rankDatas.Clear();
				NGJson js = new NGJson(www.text);
				for(int i=0;i<js.GetCount()-1;i++)
				{
					RankData data = new RankData(int.Parse(js.GetData(i, "rank")), js.GetData(i, "nick") 
							, int.Parse(js.GetData(i, "TMC")), int.Parse(js.GetData(i, "TLT")));
					rankDatas.Add(data);
				}
				
				totalUser = int.Parse(js.GetData(0, "TotalUser"));
				
				funcRankData(rankDatas);
			}
		}
		else
		{
			funcRankData(null);
		}
	}

	public int GetTotalUser()
	{
		return totalUser;
	}

	public IEnumerator GetTopRank(int page, delegateRankData funcRankData)
    {
        string url = functionURL + "GetTopRank.aspx?page=" + page;
        WWW www = new WWW(url); 
        yield return www;

        if( www.error == null)
        {
			if( www.text.ToString().CompareTo("{ \"rank\": 0, \"nick\": \"error\" }") == 0 )
            {
                Debug.LogError("GetTopRank : error");
                funcRankData(null);
                // Ends the coroutine so the list callback below is not reached a second time.
                yield break;
            }
            else
            {
                rankDatas.Clear();
				NGJson js = new NGJson(www.text);
				// Unlike the per-user queries, every entry becomes a row.
				for(int i=0;i<js.GetCount();i++)
				{
					RankData data = new RankData(int.Parse(js.GetData(i, "rank")), js.GetData(i, "nick") 
						, int.Parse(js.GetData(i, "TMC")), int.Parse(js.GetData(i, "TLT")));
					rankDatas.Add(data);
				}
			}
			funcRankData(rankDatas);
		}
		else
		{
			funcRankData(null);
		}
    }

	public IEnumerator GetStageRank(int theme, delegateStageRankData function)
	{
		string url = functionURL + "GetStageRank.aspx?theme=" + theme;
        WWW www = new WWW(url); 
        yield return www;

		// Cleared up front; on the error body the callback still gets this list, now empty, while
		// a transport error gives null.
		stageRankDatas.Clear();
        if( www.error == null)
        {
			if( www.text.ToString().CompareTo("{ \"rank\": 0, \"nick\": \"error\" }") == 0 )
            {
				Debug.LogError("GetStageRank : Error");
			}
            else
            {
				NGJson js = new NGJson(www.text);
				// Expects entries sorted by stage and fills gaps with empty placeholders of
				// lapTime 0: stages 1 and 3 give rows for 1, a placeholder 2, 3, then placeholders
				// 4 to 30.
				int stage = 1;
				for(int i=0;i<js.GetCount();i++)
				{
					StageRankData data = new StageRankData(int.Parse(js.GetData(i, "stage")), js.GetData(i, "nick")
						, int.Parse(js.GetData(i, "lapTime")));
					
					if( data.stage == stage )
					{
						stageRankDatas.Add(data);
					}
					else
					{
						for(int j=stage;j<data.stage;j++)
						{
							StageRankData temp = new StageRankData(j, string.Empty, 0);
							stageRankDatas.Add(temp);
						}
						stageRankDatas.Add(data);
					}
					stage = data.stage + 1;
				}
				
				// Pads up to stage 30 at most; if the last entry is past 30, nothing is added.
				for(int i=stage;i<=30;i++)
				{
					StageRankData temp = new StageRankData(i, string.Empty, 0);
					stageRankDatas.Add(temp);
				}
			}
			function(stageRankDatas);
		}
		else
		{
			Debug.Log("GetStageRank : www.error = " + www.error);
			function(null);
		}
    }

	/// <summary>
	/// Takes a full URL from the caller; the body must parse as an integer for the callback, -1
	/// signals a transport error, and a null callback is allowed.
	/// </summary>
	public IEnumerator SendURL(string url, delegateResultUseHeart function)
    {
        WWW www = new WWW(url); 
        yield return www;

        if( www.error == null)
        {
            if( function != null )
                function(int.Parse(www.text));
        }
        else
        {
            Debug.Log("SendURL : url = " + url + "\n" + "www.error = " + www.error);
            if( function != null )
                function(-1);
        }
    }
}
