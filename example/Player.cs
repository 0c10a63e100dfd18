/*
 * Plays one text command against the engine and describes the screen. Do reads a line: "wait N"
 * runs N seconds of Step-long frames, "key K" holds a KeyCode down for one frame, and any other
 * line names an active object before a colon and sends it a message whose argument Argument
 * builds. After a message it runs one frame, or two when the scene changed. Report lists the
 * loaded level, the active widgets under three UI roots and the Player car's position and heading.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The player's side of the engine: one input line is a touch, a key or a wait, as README's start
/// section describes, and Report tells what the screen shows.
/// </summary>
public static class Player
{
	/// <summary>
	/// Seconds per frame, so "wait 1" runs 50 frames of 0.02 s.
	/// </summary>
	public const float Step = 0.02f;

	/// <summary>Runs from the program's folder, where Config.txt and the notice image lie.</summary>
	public static void Start()
	{
		System.IO.Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		// Scenes and prefabs must be registered before the first LoadScene, which looks up the
		// menu builder by name.
		Scenes.Register();
		Engine.LoadScene("Menu");
		// One frame lets every Start run before the first Report.
		Engine.RunFrame(Step);
	}

	public static void Do(string line)
	{
		// "wait" and "key" lines must carry a second word after a single space.
		string[] words = line.Trim().Split(' ');
		if(words[0] == "wait")
		{
			Engine.Run(Number(words[1]), Step);
			return;
		}
		if(words[0] == "key")
		{
			// Enum.Parse is case-sensitive, so the word must spell a KeyCode member exactly, as in
			// "key Escape".
			Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			Engine.RunFrame(Step);
			return;
		}
		// Any other line needs a colon. The text before it names the object and the text after it
		// holds the message and an optional argument.
		int colon = line.IndexOf(':');
		GameObject go = Find(line.Substring(0, colon).Trim());
		// The split makes at most two parts, so the argument may hold spaces, as in "OnPress true
		// 10,20".
		string[] rest = line.Substring(colon + 1).Trim().Split(new char[] { ' ' }, 2);
		string message = rest[0];
		string arg = rest.Length > 1 ? rest[1].Trim() : null;
		// An unknown or inactive object prints a note, and no message is sent and no frame is run.
		if(go == null)
		{
			Console.WriteLine("no active object " + line.Substring(0, colon));
			return;
		}
		// The level name is saved first so that a scene change caused by the message can be
		// detected.
		string level = Application.loadedLevelName;
		Engine.Send(go, message, Argument(message, arg));
		Engine.RunFrame(Step);
		// A new scene starts its scripts before the player can touch it.
		if(level != Application.loadedLevelName)
			Engine.RunFrame(Step);
	}

	/// <summary>
	/// The message name decides the argument's type. OnTriggerEnter and OnTriggerExit get the named
	/// object's Collider, OnCollisionEnter gets it wrapped in a Collision, and OnDrag and OnPress
	/// also move the current touch. Any other message gets an int when the text parses as one,
	/// otherwise the text itself or null.
	/// </summary>
	static object Argument(string message, string arg)
	{
		if(message == "OnTriggerEnter" || message == "OnTriggerExit")
			return Find(arg).GetComponent<Collider>();
		if(message == "OnCollisionEnter")
			return new Collision(Find(arg).GetComponent<Collider>());
		if(message == "OnDrag")
		{
			Vector2 delta = Point(arg);
			UICamera.currentTouch.pos = UICamera.currentTouch.pos + delta;
			return delta;
		}
		if(message == "OnPress")
		{
			string[] parts = arg.Split(' ');
			if(parts.Length > 1)
				UICamera.currentTouch.pos = Point(parts[1]);
			// Any first word but "true" gives false.
			return parts[0] == "true";
		}
		int n;
		if(arg == null || !int.TryParse(arg, out n))
			return arg;
		return n;
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same under every locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static Vector2 Point(string s)
	{
		// The text is "x,y" with no spaces: "10,20" gives (10, 20).
		string[] xy = s.Split(',');
		return new Vector2(Number(xy[0]), Number(xy[1]));
	}

	/// <summary>An active object by name; "name[2]" is the second of that name.</summary>
	public static GameObject Find(string name)
	{
		int nth = 1;
		// "Car[2]" gives nth 2 and name "Car". Because open must be above zero, a name that starts
		// with '[' is kept whole.
		int open = name.LastIndexOf('[');
		if(open > 0 && name.EndsWith("]"))
		{
			nth = int.Parse(name.Substring(open + 1, name.Length - open - 2));
			name = name.Substring(0, open);
		}
		GameObject[] all = Engine.FindAll(name);
		// Fewer than nth matches gives null.
		return all.Length >= nth ? all[nth - 1] : null;
	}

	public static string Report()
	{
		StringBuilder sb = new StringBuilder("level " + Application.loadedLevelName + "\n");
		// Only these three roots are reported. A root that is not found is skipped.
		foreach(string root in new string[] { "UI Root Main", "UI Root Garage", "UI Root Game" })
		{
			GameObject go = GameObject.Find(root);
			if(go != null)
				Walk(go.transform, root, sb);
		}
		GameObject car = GameObject.Find("Player");
		if(car != null)
			sb.AppendFormat("Player {0} heading {1:F1}\n", car.transform.position, car.transform.eulerAngles.y);
		return sb.ToString();
	}

	static void Walk(Transform t, string path, StringBuilder sb)
	{
		sb.Append("  " + path);
		UILabel label = t.GetComponent<UILabel>();
		UISprite sprite = t.GetComponent<UISprite>();
		if(label != null)
			sb.Append(" \"" + label.text.Replace("\n", "|") + "\"");
		if(sprite != null)
			sb.Append(" [" + sprite.spriteName + "]");
		UITexture texture = t.GetComponent<UITexture>();
		// "(image)" appears only for an enabled UITexture that has a texture.
		if(texture != null && texture.enabled && texture.mainTexture != null)
			sb.Append(" (image)");
		sb.Append("\n");
		for(int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			// Inactive children are left out together with their whole subtree.
			if(child.gameObject.activeSelf)
				Walk(child, path + "/" + child.name, sb);
		}
	}
}
