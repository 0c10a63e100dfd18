using System;

/// <summary>
/// The start: loads the menu, then plays each line of standard input (see README) and prints the screen.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Player.Start();
		Console.Write(Player.Report());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(line.Trim().Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			Player.Do(line);
			Console.Write(Player.Report());
		}
	}
}
