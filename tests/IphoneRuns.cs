using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using GameServer;
using Xunit;

/// <summary>The game on iPhone, run from the start as a user runs it, against the
/// game server stand-in started here. Popups hang on Random rolls: the seeds are named where used.</summary>
public class IphoneRuns
{
	public static string Game(Server s, string prefs, int seed, params string[] lines)
	{
		return Run.Start(string.Join("\n", lines) + "\n", "game", "--platform", "iphone", "--server", s.Url,
			"--prefs", prefs, "--seed", seed.ToString());
	}

	/// <summary>A level string of 55 levels that begins with the given values.</summary>
	public static string Levels(params int[] first)
	{
		return string.Join("|", first.Concat(Enumerable.Repeat(0, 55 - first.Length)));
	}

	/// <summary>What the server holds for the one phone ("" id) of the game (appId 15).</summary>
	public static string Saved(Server s)
	{
		using var http = new HttpClient();
		return http.GetStringAsync(s.Url + "app_request.php?appId=15&phoneId=").Result;
	}

	/// <summary>Progress posted earlier by the phone (the score field is what the game sends: 1).</summary>
	static void Post(Server s, string stars, string scores)
	{
		using var http = new HttpClient();
		var form = new Dictionary<string, string> { ["appId"] = "15", ["phoneId"] = "", ["score"] = "1", ["lStarString"] = stars, ["lScoreString"] = scores };
		http.PostAsync(s.Url + "app_request.php", new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode();
	}

	/// <summary>From the menu: to the map, then win the newest unlocked level and come back to the map.</summary>
	static IEnumerable<string> Win(params int[] levels)
	{
		yield return "wait 1";
		yield return "click PlayButton";
		yield return "wait 2";
		foreach (int level in levels)
		{
			yield return "click LevelSelectThume";
			yield return "wait 2";
			foreach (string tap in Run.SolveLevel(level)) yield return tap;
			yield return "wait 4";
			yield return "click Next";
			yield return "wait 3";
		}
	}

	static readonly string[] Pause = { "wait 1", "click PlayButton", "wait 2", "click LevelSelectThume", "wait 2", "click PauseButtom", "wait 2" };

	[Fact]
	public void FirstLaunchAppliesTheServersProgressAndRateId()
	{
		using Server s = Server.Start(Run.FreePort());
		Post(s, Levels(3, 2), Levels(100, 50));
		string prefs = Run.NewPrefs();
		string output = Game(s, prefs, 0, "wait 1", "click PlayButton", "wait 2", "screen");
		string saved = File.ReadAllText(prefs);
		Assert.Contains("s\tlevelStarString\t" + Levels(3, 2), saved);
		Assert.Contains("s\tlevelScoreString\t" + Levels(100, 50), saved);
		Assert.Contains("i\tHIGHSCORES\t1\n", saved);
		Assert.Contains("s\tRateAppId\t123456789", saved);
		// Levels 1 and 2 played, so 1 to 3 open on the map.
		Assert.Equal(3, Run.LastScreen(output).Count(l => l.Trim().StartsWith("LevelSelectThume") && !l.Contains("collider off")));
	}

	[Fact]
	public void ProgressIsPostedAfterFiveStarsAndOnPauseWhenFlagged()
	{
		using Server s = Server.Start(Run.FreePort());
		var log = new StringWriter();
		s.Log = TextWriter.Synchronized(log);
		Game(s, Run.NewPrefs(), 0, Win(1, 2, 3, 4, 5, 6).Append("apppause true").Append("wait 1").ToArray());
		Assert.Equal(2, log.ToString().Split('\n').Count(l => l.StartsWith("POST /app_request.php")));
		Assert.Contains(Levels(3, 3, 3, 3, 3, 3), Saved(s));
	}

	[Fact]
	public void OnlineConfigIsStored()
	{
		using Server s = Server.Start(Run.FreePort());
		string prefs = Run.NewPrefs();
		Game(s, prefs, 0, "wait 1");
		string saved = File.ReadAllText(prefs);
		foreach (string kept in new[] { "i\tupdateVersion\t1", "s\ttujian_icon\ttuijian.png", "s\ttujian_appId\t987654321", "i\ttuijian_Rate\t10" })
			Assert.Contains(kept, saved);
		// IAd_Unit is optional in the reply.
		string settings = Run.NewPrefs();
		File.WriteAllText(settings, File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "settings.json")).Replace(",\"IAd_Unit\":\"\"", ""));
		using Server without = Server.Start(Run.FreePort(), settings);
		Game(without, Run.NewPrefs(), 0, "wait 1");
	}

	[Fact]
	public void RatePopupOnTheSecondLaunch()
	{
		using Server s = Server.Start(Run.FreePort());
		string prefs = Run.NewPrefs(), copy = Run.NewPrefs();
		Game(s, prefs, 0, "wait 1");
		File.Copy(prefs, copy);
		// Seed 0: both pauses of the 2nd launch roll the rate popup.
		string output = Game(s, prefs, 0, Pause.Concat(new[] { "screen", "click close", "wait 2", "screen",
			"click Resume", "wait 2", "click PauseButtom", "wait 2", "click like", "wait 2" }).ToArray());
		string[] screens = output.Split("screen t=");
		Assert.Contains("nolike", screens[1]);
		Assert.DoesNotContain("Popup", screens[2]);
		Assert.Contains("ios: _goToAppStoreRate 123456789", output);
		output = Game(s, copy, 0, Pause.Concat(new[] { "click nolike", "wait 2", "screen" }).ToArray());
		Assert.Contains(Run.LastScreen(output), l => l.Contains("ThanksText"));
		Assert.DoesNotContain("_goToAppStoreRate", output);
	}

	[Fact]
	public void RecommendedAppPopupOnTheThirdLaunch()
	{
		using Server s = Server.Start(Run.FreePort());
		var log = new StringWriter();
		s.Log = TextWriter.Synchronized(log);
		string prefs = Run.NewPrefs();
		Game(s, prefs, 0, "wait 1");
		Game(s, prefs, 0, "wait 1");
		// Seed 5: the pause of the 3rd launch rolls the recommended app, not the rate popup.
		string output = Game(s, prefs, 5, Pause.Concat(new[] { "screen", "click view", "wait 2" }).ToArray());
		Assert.Contains(Run.LastScreen(output), l => l.Contains("Icon(Clone)"));
		Assert.Contains("GET /images/icon/tuijian.png -> 200", log.ToString());
		Assert.Contains("ios: _openAppaleShop 987654321", output);
	}

	[Fact]
	public void GameCenterBoardAndBestScore()
	{
		using Server s = Server.Start(Run.FreePort());
		Post(s, Levels(3, 3), Levels(100, 50));
		string output = Game(s, Run.NewPrefs(), 0, new[] { "wait 1", "send MenuPage RankHandle" }.Concat(Win(3).Skip(1)).ToArray());
		Assert.Contains("gamecenter: show leaderboard", output);
		Assert.Single(output.Split('\n'), l => l.StartsWith("gamecenter: report score 150"));
	}

	[Fact]
	public void MoreGamesOpensTheStoreList()
	{
		using Server s = Server.Start(Run.FreePort());
		Assert.Contains("ios: _showAllAppaleShop test", Game(s, Run.NewPrefs(), 0, "wait 1", "send MenuPage MoreHandle"));
	}
}
