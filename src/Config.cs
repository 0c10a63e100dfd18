/*
 * Fetches a settings text once, parses it into a static table keyed by section and key, and
 * answers lookups from it. Download fills the table through Parsing, while GetValue and GetInt
 * only read it, so before a successful download they return null and 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Config : MonoBehaviour {

	private string url = "http://cdn.studio.example/RP3D/RP3D2/Android/Config.txt";
	public string testURL = "file:///Users/developer/Documents/Work/Unity4.3/MiniGame/Sub/Data/Config.txt";
	public bool useTestURL;
	public bool downloaded;
	
	public bool Downloaded{
		get{return downloaded;}
	}


#region Section_Key_Pair
	/// <summary>
	/// Serves as the table key; being a struct it compares by its two strings, so a new pair with
	/// equal text finds the stored entry.
	/// </summary>
	private struct SectionPair{
		public string Section;
		public string Key;
	}
	
	private static Hashtable keyPairs = new Hashtable();
#endregion

#region KeySection
	/// <summary>
	/// A missing key, or a key written without '=', reads as 0; any other non-numeric text makes
	/// int.Parse throw.
	/// </summary>
	public static int GetInt(string section, string key){
		string text = GetValue(section, key);
		if(text == null){
			text = "0";
		}
		return int.Parse(text);
	}
#endregion

	public static string GetValue(string section, string key){
		SectionPair pair;
		pair.Section = section;
		pair.Key = key;
		
		return (string)keyPairs[pair];
	}

	public delegate void FinishDownload(string error);

	public IEnumerator Download(FinishDownload function = null){
		
		if(keyPairs.Count == 0){
			if(useTestURL){
				url = testURL;
			}
			
			print("Download url = " + url);
			
			WWW www = new WWW(url);
			yield return www;
			
			if(www.error == null){
				print("DwonLoaded : " + url);
				Parsing(www.text);
				
				downloaded = true;
			}
			else{
				print("download.error : " + url + " - " + www.error);
			}
			
			if(function != null){
				function(www.error);
			}
		}
		else{
			if(function != null){
				function(string.Empty);
			}
		}
	}
	
	private static void Parsing(string text){
		string current = null;
		string comment = "#";
		
		string[] pair = null;
		
		string[] lines = text.Split ('\n');
		foreach(string tline in lines){
			string line = tline.Trim();
			if(line == string.Empty){
				continue;
			}
			
			if(line.StartsWith("[") && line.EndsWith("]")){
				current = line.Substring(1, line.Length-2);
			}
			else if(line.StartsWith(comment)){
				continue;
			}
			else{
				// Splits at the first '=' only and trims neither side, so 'a = b=c' gives key 'a '
				// and value ' b=c'; a repeated key overwrites the earlier one.
				pair = line.Split (new char[]{'='}, 2);
				SectionPair sectionPair;
				string value = null;
				
				// Keys that appear before any [section] header are filed under ROOT.
				if(current == null){
					current = "ROOT";
				}
				
				sectionPair.Section = current; 
				sectionPair.Key = pair [0];
				if(pair.Length > 1){value = pair [1];}
				
				keyPairs[sectionPair] = value;
				
				print (string.Format("[{0}] {1} : {2}", sectionPair.Section, sectionPair.Key, value));
			}
		}
	}
}
