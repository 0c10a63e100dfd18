using UnityEngine;

public class GameNetwork : DorvotroNetwork 
{
    /// <summary>
    /// Sent as gc with every score, rank and log request to tie it to this game.
    /// </summary>
    public static int gameCode = 3;
    private static GameNetwork gameNetwork;
    /// <summary>
    /// Creates one GameObject holding the component on first use; later calls reuse the cached
    /// instance.
    /// </summary>
    private static GameNetwork GetNetwork()
    {
        if (gameNetwork == null)
        {
            GameObject obj = new GameObject("DorvotroNetwork");
            obj.AddComponent<GameNetwork>();
            gameNetwork = obj.GetComponent<GameNetwork>();
        }
        return gameNetwork;
    }

    /// <summary>
    /// id와 pw  로 회원 가입 요청
    /// </summary>
    public static void CreateID(string id, string pw, delegateResult function)
    {
        print("CreateID");
        // id and pw are URL-escaped so characters like & or = cannot break the query string.
        string tempUrl = "acc/CreateID.aspx?id=" + WWW.EscapeURL(id) + "&pw=" + WWW.EscapeURL(pw);
        GetNetwork().Send(tempUrl, function);
    }

    /// <summary>
    /// id와 pw  로 로그인 요청
    /// </summary>
    public static void LogIn(string id, string pw, delegateResult function)
    {
        string tempUrl = "acc/LogIn.aspx?id=" + WWW.EscapeURL(id) + "&pw=" + WWW.EscapeURL(pw);
        GetNetwork().Send(tempUrl, function);
    }

    /// <summary>
    /// id 의 점수 저장 요청
    /// </summary>
    public static void SetScore(string id, int score, delegateResult function)
    {
        // score and gameCode are integers, so they need no escaping.
        string tempUrl = "score/SetScore.aspx?id=" + WWW.EscapeURL(id) + "&gc=" + gameCode + "&sc=" + score;
        GetNetwork().Send(tempUrl, function);
    }

    /// <summary>
    /// id 의 점수 요청
    /// </summary>
    public static void GetScore(string id, delegateResult function)
    {
        string tempUrl = "score/GetScore.aspx?id=" + WWW.EscapeURL(id) + "&gc=" + gameCode;
        GetNetwork().Send(tempUrl, function);
    }

    /// <summary>
    /// id 의 순위 요청
    /// </summary>
    public static void GetRank(string id, delegateResult function)
    {
        string tempUrl = "score/GetRank.aspx?id=" + WWW.EscapeURL(id) + "&gc=" + gameCode;
        GetNetwork().Send(tempUrl, function);
    }
    
    /// <summary>
    /// 상위 순위 요청
    /// </summary>
    public static void GetTopRank(delegateResult function)
    {
        string tempUrl = "score/GetTopRank.aspx?gc=" + gameCode;
        GetNetwork().Send(tempUrl, function);
    }

    /// <summary>
    /// The callback may be omitted, in which case null is passed to Send.
    /// </summary>
    public static void PlayLog(string id, delegateResult function = null)
    {
        string tempUrl = "Log/PlayLog.aspx?id=" + WWW.EscapeURL(id) + "&gc=" + gameCode;
        GetNetwork().Send(tempUrl, function);
    }
    

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
