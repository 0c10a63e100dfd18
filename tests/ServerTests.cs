/*
 * Runs the network and download classes against GameServer, which each test starts on a loopback
 * port with a temporary folder whose files it answers with. The Server helper sets http_proxy to
 * it for the test's span and restores the earlier value on dispose. Calls report through a
 * callback, and Wait runs up to ten 0.02 s frames until the callback fires, failing the test
 * otherwise. The tests cover accounts and ranks through RankManager and GameNetwork, then bundle
 * download, load and delete through each manager type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServerTests
{
	/// <summary>The servers' stand-in on a free loopback port, named by http_proxy until disposed.</summary>
	public sealed class Server : IDisposable
	{
		string old = Environment.GetEnvironmentVariable("http_proxy");
		public string folder = Directory.CreateTempSubdirectory("parking-server").FullName;
		/// <summary>
		/// Port 0 asks for any free port. The port that Start returns is the one placed in the
		/// proxy URL.
		/// </summary>
		public Server() { Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + GameServer.Start(0, folder)); }
		public void Dispose() { Environment.SetEnvironmentVariable("http_proxy", old); }
	}

	/// <summary>Starts a call with a callback and runs frames until the callback has its answer.</summary>
	public static T Wait<T>(Action<Action<T>> call)
	{
		T result = default(T);
		bool done = false;
		call(r => { result = r; done = true; });
		// Ten frames limit the wait, so a missing answer fails Assert.True(done) instead of
		// hanging the run.
		for(int i = 0; i < 10 && !done; i++)
			Engine.RunFrame(0.02f);
		Assert.True(done);
		return result;
	}

	class Receiver : MonoBehaviour
	{
		public List<bool> loaded = new List<bool>();
		/// <summary>
		/// Records each result sent to this object by a Loaded message, so the test can count the
		/// loads and check their outcome.
		/// </summary>
		void Loaded(bool ok) { loaded.Add(ok); }
	}

	[Fact]
	public void RankManagerKeepsAccountsLapTimesAndRanks()
	{
		Play.Fresh();
		using Server server = new Server();
		MonoBehaviour host = new GameObject("Rank").AddComponent<MonoBehaviour>();
		RankManager rm = RankManager.Instance;
		// Each entry reads rank, id, medals, "/" and total lap time, so 1Bob3/40 is Bob ranked 1
		// with 3 medals and a total of 40.
		Func<List<RankData>, string> ranks = l => string.Join(",", l.Select(d => d.rank + d.id + d.medals + "/" + d.totalLapTime));
		foreach(string nick in new[] { "Ann&Co", "Bob" })
			Assert.Equal("0", Wait<string>(f => host.StartCoroutine(rm.CreateAccount(nick, "pw", f.Invoke))));
		Assert.Equal("0", Wait<string>(f => host.StartCoroutine(rm.Login("Bob", "pw", f.Invoke))));
		Assert.Equal("0", Wait<string>(f => host.StartCoroutine(rm.LapTimeWithNick("Ann&Co", 1, 1, 2, 50, f.Invoke))));
		Assert.Equal("0", Wait<string>(f => host.StartCoroutine(rm.LapTimeWithNick("Bob", 1, 3, 3, 40, f.Invoke))));
		Assert.Equal("1Bob3/40,2Ann&Co2/50", ranks(Wait<List<RankData>>(f => host.StartCoroutine(rm.GetTopRank(1, f.Invoke)))));
		Assert.Equal("1Bob3/40,2Ann&Co2/50", ranks(Wait<List<RankData>>(f => host.StartCoroutine(rm.GetRankWithNick("Ann&Co", f.Invoke)))));
		Assert.Equal(2, rm.GetTotalUser());
		List<StageRankData> stages = Wait<List<StageRankData>>(f => host.StartCoroutine(rm.GetStageRank(1, f.Invoke)));
		// Each entry reads stage, id and lap time: "1Ann&Co50" is stage 1 held by Ann&Co at 50,
		// and "20" is stage 2 with an empty id and time 0. The list has one entry for each of 30
		// stages.
		Assert.Equal("1Ann&Co50,20,3Bob40,40", string.Join(",", stages.Take(4).Select(d => d.stage + d.id + d.lapTime)));
		Assert.Equal(30, stages.Count);
		// An unknown nickname gives a null list, not an empty one.
		Assert.Null(Wait<List<RankData>>(f => host.StartCoroutine(rm.GetRankWithNick("Nobody", f.Invoke))));
	}

	[Fact]
	public void GameNetworkKeepsIdsAndScores()
	{
		Play.Fresh();
		using Server server = new Server();
		foreach(string id in new[] { "kim", "lee" })
			Assert.Equal("0", Wait<string>(f => GameNetwork.CreateID(id, "pw", f.Invoke)));
		Assert.Equal("0", Wait<string>(f => GameNetwork.LogIn("kim", "pw", f.Invoke)));
		Assert.Equal("0", Wait<string>(f => GameNetwork.SetScore("kim", 300, f.Invoke)));
		Assert.Equal("0", Wait<string>(f => GameNetwork.SetScore("lee", 500, f.Invoke)));
		Assert.Equal("300", Wait<string>(f => GameNetwork.GetScore("kim", f.Invoke)));
		// kim's 300 ranks 2, behind lee's 500. The answer is JSON text.
		Assert.Contains("\"rank\": 2, \"id\": \"kim\"", Wait<string>(f => GameNetwork.GetRank("kim", f.Invoke)));
		string top = Wait<string>(f => GameNetwork.GetTopRank(f.Invoke));
		Assert.True(top.IndexOf("lee") >= 0 && top.IndexOf("lee") < top.IndexOf("kim"), top);
	}

	[Fact]
	public void BundlesDownloadLoadAndDelete()
	{
		Play.Fresh();
		using Server server = new Server();
		string name = "b" + Guid.NewGuid().ToString("N"), data = Application.persistentDataPath;
		File.WriteAllText(Path.Combine(server.folder, name + ".unity3d"), "bundle");
		// both managers: download, find, load (Loaded to the component beside), delete
		AssetBundleManager abm = new GameObject("A").AddComponent<AssetBundleManager>();
		NGFileManager fm = new GameObject("F").AddComponent<NGFileManager>();
		// dynamic lets one loop call the same-named methods on the two unrelated manager types.
		var managers = new (dynamic m, Func<Action<string>, IEnumerator> download)[] { (abm, f => abm.DownloadScenes(name, f.Invoke)), (fm, f => fm.DownloadScenes(name, f.Invoke)) };
		foreach(var (m, download) in managers)
		{
			// A null error means the download succeeded, and the bundle is saved under
			// persistentDataPath with its .unity3d name.
			Assert.Null(Wait<string>(f => m.StartCoroutine(download(f))));
			Assert.Equal("bundle", File.ReadAllText(Path.Combine(data, name + ".unity3d")));
			Assert.True(m.ExistFile(name + ".unity3d"));
			Receiver r = ((MonoBehaviour)m).gameObject.AddComponent<Receiver>();
			m.StartCoroutine(m.LoadAssetBundle(name));
			Engine.RunFrame(0.02f);
			// A second load of the same bundle must also report true.
			m.StartCoroutine(m.LoadAssetBundle(name));
			Engine.RunFrame(0.02f);
			Assert.Equal(new[] { true, true }, r.loaded);
			m.Delete(name);
			Assert.False(m.ExistFile(name + ".unity3d"));
		}
		// NGFileManager.DownLoad keeps the file and finds it the next time without a request
		File.WriteAllText(Path.Combine(server.folder, "notice.png"), "image");
		Assert.Null(Wait<string>(f => fm.StartCoroutine(fm.DownLoad("http://cdn.example/img/notice.png", f.Invoke))));
		// The downloaded file is kept at LocalPath of its bare name.
		Assert.Equal("image", File.ReadAllText(NGFileManager.LocalPath("notice.png")));
		File.Delete(Path.Combine(server.folder, "notice.png"));
		// This second call answers "" rather than null even though the server folder no longer has
		// the file.
		Assert.Equal("", Wait<string>(f => fm.StartCoroutine(fm.DownLoad("http://cdn.example/img/notice.png", f.Invoke))));
		// NGAssetBundleManager saves where it is told and loads from there
		NGAssetBundleManager ngm = new GameObject("N").AddComponent<NGAssetBundleManager>();
		string saved = Path.Combine(data, "saved.unity3d");
		Assert.Null(Wait<string>(f => ngm.StartCoroutine(ngm.DownloadScenes("http://cdn.example/" + name + ".unity3d", saved, f.Invoke))));
		Assert.Null(Wait<string>(f => ngm.StartCoroutine(ngm.LoadAssetBundle(saved, f.Invoke))));
		// A path with no file behind it gives a non-null error.
		Assert.NotNull(Wait<string>(f => ngm.StartCoroutine(ngm.LoadAssetBundle(saved + ".missing", f.Invoke))));
		// NGSceneManager loads the scene its bundle names and outlives the load
		Engine.RegisterScene("Bundled", () => new GameObject("Bundled Thing"));
		NGSceneManager scenes = new GameObject("S").AddComponent<NGSceneManager>();
		Engine.RunFrame(0.02f);
		scenes.LoadScene("http://cdn.example/" + name + ".unity3d", "Bundled");
		// A tenth of a second gives the bundle download and the scene load time to finish.
		Engine.Run(0.1f);
		Assert.Equal("Bundled", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Bundled Thing"));
		Assert.True(scenes);
	}
}
