using System;
using System.Collections;
using System.IO;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

/// <summary>The iPhone rules the game rests on, in-process: the popup gates, the batch of five
/// uploads, the server's error answers.</summary>
public class IphoneRules
{
	/// <summary>A fresh world and fresh game statics on iPhone; the server URL has nothing behind it.</summary>
	static StringWriter Reset()
	{
		StringWriter output = Run.Fresh();
		GameConfig.init();
		LevelConfig.init();
		GameData.Platform = GameConfig.IPHONE;
		GameData.ServerHost = "http://127.0.0.1:" + Run.FreePort() + "/";
		GameData.levelStarAry = new ArrayList(new int[LevelConfig.total_level]);
		GameData.levelScoreAry = new ArrayList(new int[LevelConfig.total_level]);
		return output;
	}

	/// <summary>The page's popup after asking a new page for the rate (or the recommended-app) popup.</summary>
	static bool Shows(bool rate, bool forced = false)
	{
		var page = new GameObject("Page").AddComponent<PageInterface>();
		page.PopUp_link = Scenes.PopupPrefab();
		if (rate) page.ShowPopUpRate(forced); else page.showTuijianApp(forced);
		return page.transform.Cast<Transform>().Any();
	}

	/// <summary>Both popups set up to show: a rate id, a recommended app, a server rate of 10 in 10.</summary>
	static void Offer(int launch)
	{
		Reset();
		GameData.logTime = launch;
		GameData.RateAppId = "123456789";
		GameData.tujian_appId = "987654321";
		GameData.tujian_icon = "tuijian.png";
		GameData.tuijian_Rate = 10;
	}

	[Fact]
	public void PopupsWaitForTheirLaunchOnIphone()
	{
		Offer(1);
		Assert.False(Shows(true) || Shows(false));
		Assert.True(Shows(true, true) && Shows(false, true));
		Offer(2);
		Assert.True(Shows(true));
		Assert.False(Shows(false));
		Offer(3);
		Assert.True(Shows(true) && Shows(false));
		GameData.Platform = GameConfig.ANDROID;
		Assert.False(Shows(true, true) || Shows(false, true));
	}

	[Fact]
	public void PopupsPassTheServersRateUnlessForced()
	{
		Offer(3);
		GameData.tuijian_Rate = 0;
		Assert.False(Shows(true) || Shows(false));
		Assert.True(Shows(true, true) && Shows(false, true));
		GameData.tuijian_Rate = 5;
		int shown = Enumerable.Range(0, 40).Count(i => Shows(i % 2 == 0));
		Assert.InRange(shown, 10, 30);
	}

	[Fact]
	public void AnAnswerOrAMissingIdStopsThePopups()
	{
		Offer(3);
		GameData.Rated = 1;
		PlayerPrefs.SetInt("987654321_tui", 1);
		Assert.False(Shows(true, true) || Shows(false, true));
		Offer(3);
		GameData.RateAppId = "";
		GameData.tujian_icon = "";
		Assert.False(Shows(true, true) || Shows(false, true));
	}

	[Fact]
	public void OnePopupAtATime()
	{
		Offer(3);
		var page = new GameObject("Page").AddComponent<PageInterface>();
		page.PopUp_link = Scenes.PopupPrefab();
		page.ShowPopUpRate(true);
		page.ShowPopUpRate(true);
		page.showTuijianApp(true);
		page.ShowThanksPop();
		Assert.Single(page.transform.Cast<Transform>());
	}

	[Fact]
	public void StarsGoToTheServerWithTheFifthImprovement()
	{
		Reset();
		using Server s = Server.Start(Run.FreePort());
		GameData.ServerHost = s.Url;
		GameData.GameInterface = new GameObject("IphoneInterface").AddComponent<IphoneInterface>();
		// (level, stars): the second (1, 1) improves nothing and does not count.
		int[][] wins = { new[] { 1, 1 }, new[] { 1, 1 }, new[] { 1, 2 }, new[] { 2, 3 }, new[] { 3, 1 }, new[] { 1, 3 } };
		foreach (int[] w in wins)
		{
			Assert.Contains("\"error\"", IphoneRuns.Saved(s));
			GameData.SaveLeveStarAndScore(w[0], w[1], 0);
			Player.Command("wait 0.1");
		}
		Assert.Contains("\"LevelStarString\":\"" + IphoneRuns.Levels(3, 3, 1) + "\"", IphoneRuns.Saved(s));
		Assert.False(GameData.CanSubmitToServer);
	}

	[Fact]
	public void ServerErrorsApplyNothingButTheRateId()
	{
		StringWriter output = Reset();
		var phone = new GameObject("IphoneInterface").AddComponent<IphoneInterface>();
		GameData.GameInterface = phone;
		int updates = 0;
		phone.addEventListener("Event_UpdateComplete", e => updates++);
		// No server at the URL.
		phone.RequestGameData();
		phone.UpdateOnlineConfig();
		phone.SaveLeveStarAndScore(1, IphoneRuns.Levels(3), IphoneRuns.Levels(0));
		Player.Command("wait 0.1");
		Assert.Equal("", GameData.RateAppId + GameData.tujian_appId + PlayerPrefs.GetString("levelStarString"));
		Assert.Equal(1, updates); // the failure is still reported
		// error_type 2: the server holds nothing for this phone, but it names the rate id.
		using Server s = Server.Start(Run.FreePort());
		GameData.ServerHost = s.Url;
		phone.RequestGameData();
		Player.Command("wait 0.1");
		Assert.Equal("123456789", GameData.RateAppId);
		Assert.Equal("123456789", PlayerPrefs.GetString("RateAppId"));
		Assert.Equal("", PlayerPrefs.GetString("levelStarString") + PlayerPrefs.GetString("levelScoreString"));
		Assert.Equal(0, GameData.HIGHSCORE + GameData.SubmitHighScore + (int)GameData.levelStarAry[0]);
		Assert.DoesNotContain("Exception", output.ToString());
	}
}
