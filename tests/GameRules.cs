/*
 * Checks single game rules, each from a fresh start: the tap hit test, the level clock and its
 * stars, saved progress, the daily item top-up and score submission. The tap test runs the whole
 * game through Run.Game and reads the clip names it prints. The others build a GameTimer, call
 * GameData or launch Scenes.Game directly, and move game time with Player.Command("wait ...").
 */
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on.</summary>
public class GameRules
{
	[Fact]
	public void HitTestIsStrictlyInsideABoxAndTheTwinCountsThePair()
	{
		// Level 1: pair 1 is (72,399) and (426,399), 55 x 40, so x must lie strictly between 45 and 99.
		string output = Run.Game(Run.NewPrefs(), "wait 1", "click PlayButton", "wait 1", "click LevelSelectThume", "wait 1",
			Run.Tap(45, 399), Run.Tap(46, 399), Run.Tap(72, 399), Run.Tap(521, 312), Run.Tap(160, 315), "screen");
		// Lines naming a clip, other than button clicks, carry the clip name as their fourth word.
		// Tapping x 45, on the box edge, misses; 46 hits pair 1; 72 taps that found pair again and
		// misses; 521 finds a second pair; 160 misses.
		Assert.Equal(new[] { "WrongClip", "RightClip", "WrongClip", "RightClip", "WrongClip" },
			output.Split('\n').Where(l => l.Contains("Clip") && !l.Contains("ButtonClip")).Select(l => l.Split(' ')[3]).ToArray());
		// Two pairs found, each ringed in both pictures, give four Quan(Clone) lines.
		Assert.Equal(4, Run.LastScreen(output).Count(l => l.Contains("Quan(Clone)")));
	}

	/// <summary>A level's clock, ready to start.</summary>
	static GameTimer NewTimer()
	{
		// This is a bare level clock: the flame and the IntervalTimer come from Player.Prefab, the
		// stars are plain Animators, and init runs once every link is set.
		Run.Fresh();
		GameObject g = new GameObject("GameTimer");
		GameTimer timer = g.AddComponent<GameTimer>();
		timer.MaskObject = new GameObject("mask");
		timer.TimeFire_link = Player.Prefab("flame");
		timer.TimeFire_link.AddComponent<SpriteRenderer>();
		timer.TimerLink = Player.Prefab("IntervalTimer").AddComponent<IntervalTimer>();
		timer.Star2 = new GameObject("Star2").AddComponent<Animator>();
		timer.Star3 = new GameObject("Star3").AddComponent<Animator>();
		timer.init();
		return timer;
	}

	[Fact]
	public void StarsComeFromTheTimeLeft()
	{
		GameTimer timer = NewTimer();
		timer.start(60, 1000, 60);
		// Each tick takes a second off: 60 -> 59 leaves 59/60 > 0.6.
		Player.Command("wait 1.1");
		Assert.Equal(3, timer.getStarNum());
		timer.subTime(22); // 37 - 1 = 36 is exactly 0.6: not above it
		Player.Command("wait 1");
		Assert.Equal(2, timer.getStarNum());
		Assert.False(timer.Star3.GetBool("Light"));
		timer.subTime(17); // 18 - 1 = 17: 0.28
		Player.Command("wait 1");
		Assert.Equal(1, timer.getStarNum());
		Assert.False(timer.Star2.GetBool("Light"));
		// Fifty more seconds put the time left well above 36 s, which is 0.6 of the 60 s level.
		timer.addTime(50); // back above 0.6 lights both again
		Player.Command("wait 1");
		Assert.Equal(3, timer.getStarNum());
		Assert.True(timer.Star3.GetBool("Light"));
	}

	[Fact]
	public void ARestartedClockCountsDownAndResumesAfterAPause()
	{
		GameTimer timer = NewTimer();
		// Restarted after the bar was run to zero, and again while paused.
		timer.TimerPerToZero();
		timer.start(60, 1000, 60);
		timer.pause();
		timer.start(60, 1000, 60);
		// If the zeroed bar or the pause outlived the last start, the clock would not show 59
		// after 1.1 s. Since the two paused seconds then don't count, it reads 58 and not 56.
		Player.Command("wait 1.1");
		Assert.Equal(59, timer.getLefTime());
		timer.pause();
		Player.Command("wait 2");
		timer.unPause();
		Player.Command("wait 1");
		Assert.Equal(58, timer.getLefTime());
	}

	[Fact]
	public void SaveLevelStarUnlocksOnlyFromTheNewestLevel()
	{
		Run.Fresh();
		GameConfig.init();
		GameData.InitGameData();
		Assert.Equal(1, LevelConfig.unlock_level);
		GameData.SaveLevelStar(1, 2);
		// Saving level 1, the newest open level, unlocks level 2 and makes it current, with level
		// 1 as the one before.
		Assert.Equal(new[] { 2, 2, 1 }, new[] { LevelConfig.unlock_level, LevelConfig.current_level, LevelConfig.before_level });
		GameData.SaveLevelStar(1, 3); // a better replay of an older level keeps the unlock
		GameData.SaveLevelStar(1, 1); // a worse one is not saved
		Assert.Equal(2, LevelConfig.unlock_level);
		Assert.Equal(3, GameData.getStarOfLevel(1));
		GameData.SaveLevelStar(2, 1);
		Assert.Equal(3, LevelConfig.unlock_level);
		Assert.StartsWith("3|1|0|", PlayerPrefs.GetString("levelStarString"));
	}

	[Fact]
	public void InitGameDataReadsSavedStringsOfMoreThanFiveFields()
	{
		Run.Fresh();
		GameConfig.init();
		PlayerPrefs.SetString("levelStarString", "3|2|0|0|0|0");
		PlayerPrefs.SetString("levelScoreString", "0|0|0|0|0|0|5");
		PlayerPrefs.SetInt("logTime", 3);
		PlayerPrefs.SetInt("TimeNum", 4);
		GameData.InitGameData();
		// The last level with a score or stars unlocks the one after it; no request is made.
		Assert.Equal(new[] { 8, 8 }, new[] { LevelConfig.unlock_level, LevelConfig.current_level });
		Assert.Equal(2, GameData.getStarOfLevel(2));
		Assert.Equal(5, GameData.getScoreOflevel(7));
		// GameData.logTime comes out one above the saved 3, TimeNum keeps the saved 4, and
		// SearchNum, which was never saved, is 0.
		Assert.Equal(new[] { 4, 4, 0 }, new[] { GameData.logTime, GameConfig.TimeNum, GameConfig.SearchNum });
		Assert.False(GameData.canRequest);

		Run.Fresh();
		GameConfig.init();
		PlayerPrefs.SetString("levelStarString", "3|2|1|1|1");
		GameData.InitGameData();
		// A string of just five fields is not read: level 1 has no stars, and logTime, TimeNum and
		// SearchNum all come out as 1.
		Assert.Equal(new[] { 1, 1, 0 }, new[] { LevelConfig.unlock_level, LevelConfig.current_level, GameData.getStarOfLevel(1) });
		Assert.Equal(new[] { 1, 1, 1 }, new[] { GameData.logTime, GameConfig.TimeNum, GameConfig.SearchNum });
	}

	/// <summary>Launches the game with the given stocks; returns the active Sign window's item, or null.</summary>
	static string TopUp(int time, int search, bool dayPassed)
	{
		Run.Fresh();
		PlayerPrefs.SetInt("logTime", 2);
		PlayerPrefs.SetInt("TimeNum", time);
		PlayerPrefs.SetInt("SearchNum", search);
		// A LastTimes of 0 stands for a day having passed; the current GetTimes value stands for
		// none.
		PlayerPrefs.SetInt("LastTimes", dayPassed ? 0 : GameConfig.GetTimes());
		Scenes.Game();
		Player.Command("wait 1");
		GameObject sign = Player.Find("Sign(Clone)");
		if (sign == null) return null;
		return new[] { "Time", "Search" }.Single(n => sign.transform.Find(n).gameObject.activeSelf);
	}

	[Fact]
	public void MenuTopsUpOneLowStockOncePerDay()
	{
		// Each day one item below 3 gains one: Time 0 becomes 1; with Time at 3, Search goes from
		// 2 to 3; with both at 1, one of them reaches 2, for a total of 3.
		Assert.Equal("Time", TopUp(0, 5, true));
		Assert.Equal(new[] { 1, 5 }, new[] { GameConfig.TimeNum, PlayerPrefs.GetInt("SearchNum") });
		Assert.Equal("Search", TopUp(3, 2, true));
		Assert.Equal(new[] { 3, 3 }, new[] { GameConfig.TimeNum, PlayerPrefs.GetInt("SearchNum") });
		string both = TopUp(1, 1, true);
		Assert.Equal(3, GameConfig.TimeNum + GameConfig.SearchNum);
		Assert.Equal(both == "Time" ? 2 : 1, PlayerPrefs.GetInt("TimeNum"));
		Assert.Null(TopUp(3, 3, true));
		Assert.Null(TopUp(0, 0, false));
		Assert.Equal(0, GameConfig.TimeNum);
	}

	[Fact]
	public void AndroidSubmitsOnlyAScoreAboveTheLastOne()
	{
		StringWriter output = Run.Fresh();
		GameConfig.init();
		GameData.InitGameData();
		AndroidInterface android = new GameObject("AndroidInterface").AddComponent<AndroidInterface>();
		android.init();
		GameData.HIGHSCORE = 700;
		android.SubmitScoreAuto();
		android.SubmitScoreAuto();
		GameData.HIGHSCORE = 0;
		android.SubmitScoreAuto();
		// Only the first call with 700 is sent; repeating it or dropping to 0 sends nothing more.
		Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("activity: onEvent SubmitScoreAuto"));
		Assert.Contains("activity: onEvent SubmitScoreAuto\\0 700", output.ToString());
	}
}
