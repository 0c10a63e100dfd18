// Stand-in for the game's ranking, account/score and download servers: the ranking server that
// RankManager calls, the account/score server of GameNetwork (DorvotroNetwork), and the download
// site (Config.txt, asset bundles, images). It listens on loopback and takes plain or proxy-form
// HTTP requests (the game keeps its URLs; http_proxy points them here). A call is told by the
// last path segment's name without extension; its answer is computed from what was sent before,
// kept in memory. Any other path is a file from the folder given at start (404 when missing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class GameServer
{
	class Player
	{
		public string nick, pw;
		public int order;
		// best (medals, lap time) per (theme, stage): more medals, then the shorter lap
		public SortedDictionary<(int theme, int stage), (int medals, int lap)> best = new SortedDictionary<(int, int), (int, int)>();
		public int TMC { get { return best.Values.Sum(b => b.medals); } }
		public int TLT { get { return best.Values.Sum(b => b.lap); } }
	}

	const string Error = "{ \"rank\": 0, \"nick\": \"error\" }";
	const string ScoreError = "{ \"rank\": 0, \"id\": \"error\" }";
	string folder;
	Dictionary<string, Player> players = new Dictionary<string, Player>();	// ranking: nick -> player
	Dictionary<string, string> devices = new Dictionary<string, string>();	// ranking: device id -> nick
	Dictionary<string, string> accounts = new Dictionary<string, string>();	// score server: id -> pw
	Dictionary<(int gc, string id), int> scores = new Dictionary<(int, string), int>();	// best score
	Dictionary<(int gc, string id), int> plays = new Dictionary<(int, string), int>();
	int guests;

	public static int Start(int port, string folder)
	{
		GameServer server = new GameServer { folder = Path.GetFullPath(folder) };
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => server.Serve(client));
			}
		});
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static void Main(string[] args)
	{
		string folder = Path.GetFullPath(args.Length > 1 ? args[1] : ".");
		int port = Start(args.Length > 0 ? int.Parse(args[0]) : 0, folder);
		Console.WriteLine("GameServer listening on 127.0.0.1:" + port + ", serving " + folder);
		Thread.Sleep(Timeout.Infinite);
	}

	void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.UTF8);
				string line = reader.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				// "GET target HTTP/1.1": the target runs to the last space (an unescaped space stays in it)
				int a = line.IndexOf(' '), b = line.LastIndexOf(' ');
				if (b <= a)
					return;
				string status = "200 OK", type = "text/plain; charset=utf-8";
				byte[] body = Answer(line.Substring(a + 1, b - a - 1), ref type);
				if (body == null)
				{
					status = "404 Not Found";
					type = "text/plain; charset=utf-8";
					body = Encoding.UTF8.GetBytes("not found");
				}
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type
					+ "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(body);
			}
			catch (IOException)
			{
			}
		}
	}

	// target: proxy form "http://host/path?query" or origin form "/path?query"; the host is ignored
	byte[] Answer(string target, ref string type)
	{
		int scheme = target.IndexOf("://");
		if (scheme >= 0)
		{
			int slash = target.IndexOf('/', scheme + 3);
			target = slash < 0 ? "/" : target.Substring(slash);
		}
		string[] parts = target.Split('?', 2);
		string path = Uri.UnescapeDataString(parts[0]);
		Dictionary<string, string> q = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		if (parts.Length > 1)
			foreach (string pair in parts[1].Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = pair.Split('=', 2);
				q[Decode(kv[0])] = kv.Length > 1 ? Decode(kv[1]) : "";
			}
		string text;
		lock (this)
			text = Call(Path.GetFileNameWithoutExtension(path).ToLowerInvariant(), q);
		if (text != null)
			return Encoding.UTF8.GetBytes(text);
		type = "application/octet-stream";
		string file = Path.GetFullPath(Path.Combine(folder, path.TrimStart('/')));
		if (!file.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(file))
			file = Path.Combine(folder, Path.GetFileName(path));	// a flat folder serves by file name
		return File.Exists(file) ? File.ReadAllBytes(file) : null;
	}

	static string Decode(string s)
	{
		return Uri.UnescapeDataString(s.Replace('+', ' '));
	}

	static int Num(Dictionary<string, string> q, string key)
	{
		return int.TryParse(q.GetValueOrDefault(key), out int n) ? n : -1;
	}

	// the answer to a call, or null when the name is no call (then the path is a file)
	string Call(string name, Dictionary<string, string> q)
	{
		string nick = q.GetValueOrDefault("nick"), id = q.GetValueOrDefault("id"), pw = q.GetValueOrDefault("pw");
		Player p = nick == null ? null : players.GetValueOrDefault(nick);
		int gc = Num(q, "gc");
		bool account = id != null && accounts.ContainsKey(id);
		switch (name)
		{
		case "createaccount":
			if (string.IsNullOrEmpty(nick) || pw == null)
				return "-1";
			if (p != null)
				return "1";
			Add(nick, pw);
			return "0";
		case "createpassward":
			if (p == null || string.IsNullOrEmpty(pw))
				return "-1";
			if (p.pw != "")
				return "1";
			p.pw = pw;
			return "0";
		case "getguest":
			do
				nick = "Guest" + ++guests;
			while (players.ContainsKey(nick));
			Add(nick, "");
			return nick;
		case "login":
			if (nick == null)
				return account && accounts[id] == pw ? "0" : "-1";
			return p != null && p.pw == (pw ?? "") ? "0" : "-1";
		case "createid":
			if (nick == null)
			{
				if (string.IsNullOrEmpty(id) || pw == null)
					return "-1";
				if (account)
					return "1";
				accounts[id] = pw;
				return "0";
			}
			if (string.IsNullOrEmpty(id) || nick == "")
				return "-1";
			if (devices.Any(d => d.Value == nick && d.Key != id))
				return "1";
			if (p == null)
				Add(nick, "");
			devices[id] = nick;
			return "0";
		case "laptimewithnick":
			int theme = Num(q, "theme"), stage = Num(q, "stage"), medals = Num(q, "medals"), lap = Num(q, "lapTime");
			if (p == null || theme < 0 || stage < 1 || medals < 0 || lap < 0)
				return "-1";
			if (!p.best.TryGetValue((theme, stage), out var old) || medals > old.medals || medals == old.medals && lap < old.lap)
				p.best[(theme, stage)] = (medals, lap);
			return "0";
		case "gettotaldatawithnick":
			if (p == null)
				return Error;
			List<Player> all = Ranked();
			return "{ \"rank\": " + (all.IndexOf(p) + 1) + ", \"nick\": \"" + p.nick + "\", \"TMC\": " + p.TMC + ", \"TLT\": " + p.TLT
				+ ", \"TotalUser\": " + all.Count + ", \"list\": [ " + string.Join(", ", p.best.Select(b => "{ \"theme\": " + b.Key.theme
				+ ", \"stage\": " + b.Key.stage + ", \"medals\": " + b.Value.medals + ", \"lapTime\": " + b.Value.lap + " }")) + " ] }";
		case "getrank2":
			p = players.GetValueOrDefault(devices.GetValueOrDefault(id ?? "") ?? "");
			goto case "getrankwithnick";
		case "getrankwithnick":
			if (p == null)
				return Error;
			all = Ranked();
			int at = all.IndexOf(p);
			return "{ \"TotalUser\": " + all.Count + ", \"list\": [ " + Ranks(all, at - 2, at + 3) + " ] }";
		case "gettoprank":
			if (gc < 0)
			{
				int first = (Math.Max(Num(q, "page"), 1) - 1) * 10;
				return "[ " + Ranks(Ranked(), first, first + 10) + " ]";
			}
			return "[ " + string.Join(", ", Scores(gc).Take(10).Select((s, i) => ScoreRecord(s, i, ""))) + " ]";
		case "getstagerank":
			theme = Num(q, "theme");
			if (theme < 0)
				return Error;
			var tops = players.Values.SelectMany(x => x.best.Where(b => b.Key.theme == theme).Select(b => (x.nick, x.order, b.Key.stage, b.Value.medals, b.Value.lap)))
				.OrderBy(e => e.stage).ThenByDescending(e => e.medals).ThenBy(e => e.lap).ThenBy(e => e.order).GroupBy(e => e.stage).Select(g => g.First());
			return "[ " + string.Join(", ", tops.Select(e => "{ \"stage\": " + e.stage + ", \"nick\": \"" + e.nick + "\", \"lapTime\": " + e.lap + " }")) + " ]";
		case "setscore":
			int sc = Num(q, "sc");
			if (!account || gc < 0 || sc < 0)
				return "-1";
			scores[(gc, id)] = Math.Max(sc, scores.GetValueOrDefault((gc, id)));
			return "0";
		case "getscore":
			return account && gc >= 0 ? scores.GetValueOrDefault((gc, id)).ToString() : "-1";
		case "getrank":
			List<KeyValuePair<(int gc, string id), int>> ranked = Scores(gc);
			at = ranked.FindIndex(s => s.Key.id == id);
			return at < 0 ? ScoreError : ScoreRecord(ranked[at], at, ", \"TotalUser\": " + ranked.Count);
		case "playlog":
			if (string.IsNullOrEmpty(id) || gc < 0)
				return "-1";
			plays[(gc, id)] = plays.GetValueOrDefault((gc, id)) + 1;
			return plays[(gc, id)].ToString();
		}
		return null;
	}

	void Add(string nick, string pw)
	{
		players[nick] = new Player { nick = nick, pw = pw, order = players.Count };
	}

	// all players: more medals first, then the shorter total lap time, then the older account
	List<Player> Ranked()
	{
		return players.Values.OrderByDescending(x => x.TMC).ThenBy(x => x.TLT).ThenBy(x => x.order).ToList();
	}

	static string Ranks(List<Player> all, int from, int to)
	{
		List<string> records = new List<string>();
		for (int i = Math.Max(from, 0); i < Math.Min(to, all.Count); i++)
			records.Add("{ \"rank\": " + (i + 1) + ", \"nick\": \"" + all[i].nick + "\", \"TMC\": " + all[i].TMC + ", \"TLT\": " + all[i].TLT + " }");
		return string.Join(", ", records);
	}

	// the scores of one game code, higher first, then the earlier
	List<KeyValuePair<(int gc, string id), int>> Scores(int gc)
	{
		return scores.Where(s => s.Key.gc == gc).OrderByDescending(s => s.Value).ToList();
	}

	static string ScoreRecord(KeyValuePair<(int gc, string id), int> s, int i, string extra)
	{
		return "{ \"rank\": " + (i + 1) + ", \"id\": \"" + s.Key.id + "\", \"score\": " + s.Value + extra + " }";
	}
}
