using UnityEngine;
using System.Collections;

/// <summary>
/// Requests serverURL + url and hands the answer's text to the function, or null when the
/// request failed.
/// </summary>
public class DorvotroNetwork : MonoBehaviour
{
	public delegate void delegateResult(string result);

	public static string serverURL = "http://network.example/";

	public void Send(string url, delegateResult function)
	{
		StartCoroutine(SendURL(url, function));
	}

	IEnumerator SendURL(string url, delegateResult function)
	{
		WWW www = new WWW(serverURL + url);
		yield return www;

		if(www.error != null)
			Debug.Log("SendURL : url = " + serverURL + url + "\n" + "www.error = " + www.error);

		if(function != null)
			function(www.error == null ? www.text : null);
	}
}
