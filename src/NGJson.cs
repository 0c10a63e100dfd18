/*
 * Pulls values from flat JSON-like text by string splitting: objects are split at each '}' and a
 * value is read after key": up to the next comma.
 */
using UnityEngine;

public class NGJson {
	
	public NGJson(string text) {
		data = text.Split('}');
	}
	
	public int GetCount() {
		return data.Length - 1;
	}
	
	public string GetData(int index, string key) {
		
		string[] d = data[index].Split(new string[] {key + "\": "}, System.StringSplitOptions.None);
	
		if(d.Length > 1 && d[1] != null) {
			string[] d2 = d[1].Split(',');
		
			// A value that starts with a quote is taken between the first pair of quotes, so a
			// quoted value keeps commas inside it.
			if(d2[0][0] == '\"') {
				string[] d3 = d[1].Split('\"');
				d2[0] = d3[1];
			}
			
			return d2[0];
		}
		return string.Empty;
	}
	
	private string[] data;
}
