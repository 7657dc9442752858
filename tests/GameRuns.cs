/*
 * Plays the game from launch as a user would. Each run goes through Run.Game with a prefs file
 * from Run.NewPrefs and a script of commands: wait, click by object path, tap at picture
 * coordinates, send a message to a named object, and screen. Assertions read the returned text:
 * onEvent lines for calls toward the activity, play lines for sounds, and the screens. Run.Screens
 * splits out the screens in order, and each lists objects by name with their position and flags
 * such as collider off or [light=true]. Passing the same prefs file to later runs carries saved
 * progress into the next launch.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game on Android, run from the start as a user runs it.</summary>
public class GameRuns
{
	const string Open = "wait 1";
	/// <summary>
	/// This script goes from launch to level 1: wait, press Play, then tap the level's thumbnail on
	/// the map.
	/// </summary>
	static readonly string[] ToLevel1 = { Open, "click PlayButton", "wait 1", "click LevelSelectThume", "wait 1" };
	// Level 1's five differences, the 2nd and 4th tapped in the right-hand picture.
	static readonly string[] Win1 = { Run.Tap(72, 399), Run.Tap(521, 312), Run.Tap(140, 137), Run.Tap(602, 123), Run.Tap(263, 157), "wait 3" };


	/// <summary>
	/// Matching lines are counted, so several matches on one line count once.
	/// </summary>
	static int Count(string text, string part)
	{
		return text.Split('\n').Count(l => l.Contains(part));
	}

	/// <summary>The locked level thumbnails on a map.</summary>
	static int Locked(string map)
	{
		return map.Split('\n').Count(l => l.Contains("LevelSelectThume(Clone)") && l.Contains("collider off"));
	}

	[Fact]
	public void StartShowsTheMenuAndTheSignInTopUp()
	{
		string output = Run.Game(Run.NewPrefs(), Open, "screen", "click Sign/Close", "wait 1", "screen");
		Assert.Contains("activity: onEvent RequestGameData", output);
		Assert.Contains("activity: onEvent VerifyPackageId", output);
		string first = Run.Screens(output)[0];
		Assert.Contains("MenuPage(Clone)", first);
		Assert.Contains("Sign(Clone)", first);
		// The Sign window holds exactly one item, Time or Search.
		Assert.Equal(1, Count(first, "Time (") + Count(first, "Search ("));
		Assert.DoesNotContain(Run.LastScreen(output), l => l.Contains("Sign(Clone)"));
	}

	[Fact]
	public void SettingsMuteAndUnmute()
	{
		string output = Run.Game(Run.NewPrefs(), Open, "click SetButton", "wait 1", "click SoundSelect", "click MusicSelect",
			"click MusicSelect", "screen", "click MusicSelect", "click SetWins/Close", "wait 1", "screen", "click SetButton", "wait 1", "screen");
		Assert.Contains("sound SoundManage: mute", output);
		Assert.Contains("sound MusicManage: mute", output);
		Assert.Contains("sound MusicManage: unmute", output);
		// The first screen is taken after Sound was muted and Music muted then unmuted, so only
		// MusicOk shows; the fourth MusicSelect mutes Music again before the window closes.
		string open = Run.Screens(output)[0];
		Assert.Contains("SetWins(Clone)", open);
		Assert.DoesNotContain("SoundOk", open);
		Assert.Contains("MusicOk", open);
		Assert.DoesNotContain("SetWins", Run.Screens(output)[1]);
		// Reopened with both muted: neither tick shows.
		Assert.DoesNotContain(Run.LastScreen(output), l => l.Contains("Ok"));
	}

	[Fact]
	public void LevelMapPagesAndBackToTheMenu()
	{
		// The current level's thumbnail pulses every 1.5 s: 32 looks over 1.6 s catch it scaled.
		string[] pulse = Enumerable.Repeat(new[] { "wait 0.05", "screen" }, 32).SelectMany(l => l).ToArray();
		// A flip tapped during the half-second slide is ignored.
		string output = Run.Game(Run.NewPrefs(), new[] { Open, "click PlayButton", "wait 1", "screen" }.Concat(pulse).Concat(new[] {
			"click flipNext", "wait 0.2", "click flipPrev", "wait 1", "screen", "click flipPrev", "wait 1", "screen", "click LevelMenu", "wait 1", "screen" }).ToArray());
		string[] all = Run.Screens(output);
		Assert.Contains(all.Skip(1).Take(32), sc => sc.Contains("LevelSelectThume(Clone) (-2.59, 0.06) scale"));
		// Screens 1 to 32 are the pulse looks. s keeps the map before them and the three screens
		// after them: the second page, the first page again, and the menu.
		string[] s = all.Take(1).Concat(all.Skip(33)).ToArray();
		Assert.Equal(14, Count(s[0], "LevelSelectThume(Clone)"));
		Assert.Equal(13, Locked(s[0]));
		Assert.Contains("You(Clone)", s[0]);
		Assert.Contains("flipNext", s[0]);
		Assert.DoesNotContain("flipPrev", s[0]);
		Assert.DoesNotContain("PageLock", s[0]);
		// flipPrev was tapped 0.2 s into the slide and ignored, so this is still the second page.
		Assert.Equal(18, Count(s[1], "LevelSelectThume(Clone)"));
		Assert.Contains("PageLock(Clone)", s[1]);
		Assert.Contains("flipPrev", s[1]);
		Assert.Equal(14, Count(s[2], "LevelSelectThume(Clone)"));
		Assert.Contains("MenuPage(Clone)", s[3]);
		Assert.DoesNotContain("LevelPage", s[3]);
	}

	[Fact]
	public void FindAllDifferencesInEitherPictureWinsSavesAndUnlocks()
	{
		string output = Run.Game(Run.NewPrefs(), ToLevel1.Concat(Win1).Concat(new[] { "screen", "click Next", "wait 1", "screen" }).ToArray());
		Assert.Equal(5, Count(output, "play RightClip"));
		// Five pairs, each ringed in both pictures, give ten Quan(Clone) lines.
		Assert.Equal(10, Count(Run.Screens(output)[0], "Quan(Clone)"));
		Assert.Contains("LevelCompleted(Clone)", Run.Screens(output)[0]);
		Assert.Equal(3, Count(Run.Screens(output)[0], "LightStar(Clone)"));
		Assert.Contains("activity: onEvent SaveStarString 3|0|0|", output);
		Assert.Contains("activity: onEvent SaveScoreString 0|0|", output);
		string map = Run.Screens(output)[1];
		Assert.Contains("LevelPage(Clone)", map);
		// Level 1 is won and level 2 opens, so 12 of the first page's 14 thumbnails stay locked
		// instead of 13.
		Assert.Equal(12, Locked(map));
	}

	[Fact]
	public void MissesCostFourSecondsEach()
	{
		// Five misses cost 20 of the level's 60 seconds: the clock runs out within 42 more.
		string miss = Run.Tap(300, 300);
		string output = Run.Game(Run.NewPrefs(), ToLevel1.Concat(new[] { miss, "screen", miss, miss, miss, miss, "wait 42", "screen" }).ToArray());
		Assert.Equal(5, Count(output, "play WrongClip"));
		Assert.Contains("ErrorUi(Clone)", Run.Screens(output)[0]);
		Assert.Contains("GameOver(Clone)", Run.Screens(output)[1]);
	}

	[Fact]
	public void HintRingsAPairAndTheTimeItemAddsTenSeconds()
	{
		string output = Run.Game(Run.NewPrefs(), ToLevel1.Concat(new[] { "click SearchButtom", "wait 1", "screen",
			"wait 25", "click TimeButtom", "wait 2", "wait 40", "screen" }).ToArray());
		Assert.Contains("play HintClip", output);
		// The hint rings one pair, in both pictures.
		Assert.Equal(2, Count(Run.Screens(output)[0], "Quan(Clone)"));
		Assert.Contains("play FlyClip", output);
		Assert.Contains("play AddTimeClip", output);
		// 68 s after the start of a 60 s level, the ten seconds keep it running.
		Assert.DoesNotContain("GameOver", Run.Screens(output)[1]);
	}

	[Fact]
	public void PauseThenResumeOrLeave()
	{
		string output = Run.Game(Run.NewPrefs(), ToLevel1.Concat(new[] { "click PauseButtom", "wait 1", "screen", "click Resume", "wait 1", "screen",
			"click PauseButtom", "wait 1", "click Pausewins/Menu", "wait 1", "screen" }).ToArray());
		string[] s = Run.Screens(output);
		Assert.Contains("Pausewins(Clone)", s[0]);
		Assert.DoesNotContain("Images_0", s[0]);
		Assert.DoesNotContain("Pausewins", s[1]);
		Assert.Contains("Images_0(Clone)", s[1]);
		// Menu in the pause window goes back to the level map, not to the main menu.
		Assert.Contains("LevelPage(Clone)", s[2]);
	}

	[Fact]
	public void TimeOutThenBackToTheMapOrTheMenu()
	{
		// A 62 s wait outruns the 60 s level clock.
		string back = Run.Game(Run.NewPrefs(), ToLevel1.Concat(new[] { "wait 62", "screen", "click GameOver/Back", "wait 1", "screen" }).ToArray());
		Assert.Contains("play GameOverClip", back);
		Assert.Contains("GameOver(Clone)", Run.Screens(back)[0]);
		Assert.Contains("LevelPage(Clone)", Run.Screens(back)[1]);
		string menu = Run.Game(Run.NewPrefs(), ToLevel1.Concat(new[] { "wait 62", "click GameOver/Menu", "wait 1", "screen" }).ToArray());
		Assert.Contains("MenuPage(Clone)", Run.Screens(menu)[0]);
	}

	[Fact]
	public void ProgressStaysForTheNextLaunchAndTheYouIconWalks()
	{
		string prefs = Run.NewPrefs();
		string first = Run.Game(prefs, ToLevel1.Concat(Win1).Concat(new[] { "click Next", "wait 1", "screen", "wait 3", "screen" }).ToArray());
		// The icon starts on level 1 and walks along the path to level 2.
		Assert.Contains("You(Clone) (-2.59, 0.46)", Run.Screens(first)[0]);
		Assert.Contains("You(Clone) (-2.03, 1.22)", Run.Screens(first)[1]);
		string second = Run.Game(prefs, Open, "screen", "click PlayButton", "wait 1", "screen");
		Assert.DoesNotContain("Sign(Clone)", Run.Screens(second)[0]);
		string map = Run.Screens(second)[1];
		Assert.Equal(12, Locked(map));
		// Level 1's three stars show lit on the map at the next launch.
		Assert.Equal(3, Count(map, "[light=true]"));
		Assert.Contains("You(Clone) (-2.03, 1.22)", map);
	}

	[Fact]
	public void AndroidRequestsAndReplies()
	{
		// The stars are 3, 2 and 1 for levels 1 to 3 and 0 for 52 more levels; the score string is
		// the same with every digit turned to 0.
		string stars = "3|2|1" + string.Concat(Enumerable.Repeat("|0", 52));
		string prefs = Run.NewPrefs();
		string output = Run.Game(prefs, Open, "send AndroidManager LoadStarDataCallBack " + stars,
			"send AndroidManager LoadScoreDataCallBack " + stars.Replace('3', '0').Replace('2', '0').Replace('1', '0'),
			"send AndroidManager LeaderBoardScoreCallback 500", "send MenuPage MoreHandle", "send MenuPage RankHandle",
			"click PlayButton", "wait 1", "screen");
		Assert.Contains("activity: onEvent RequestGameData", output);
		Assert.Contains("activity: onEvent VerifyPackageId", output);
		Assert.Contains("activity: onEvent MoreGame", output);
		Assert.Contains("activity: onEvent ShowLeaderBoard", output);
		string map = Run.Screens(output)[0];
		// Three starred levels plus the next one open leave 10 of 14 thumbnails locked, and 3 + 2
		// + 1 = 6 stars are lit.
		Assert.Equal(10, Locked(map));
		Assert.Equal(6, Count(map, "[light=true]"));
		PlayerPrefs.Open(prefs);
		// The leaderboard reply is saved as HIGHSCORES in the prefs file, which is read back here
		// after the run.
		Assert.Equal(500, PlayerPrefs.GetInt("HIGHSCORES"));
		Player.Reset(0);
	}

	[Fact]
	public void FromTheFifthUnverifiedLaunchTheGameIsLocked()
	{
		string prefs = Run.NewPrefs();
		for (int i = 0; i < 4; i++) Assert.DoesNotContain("LockView", Run.Game(prefs, Open, "screen"));
		// Four launches pass unlocked; on the fifth, a verify reply naming another package brings
		// up LockView instead of the menu, and the next launch opens locked straight away.
		string fifth = Run.Game(prefs, Open, "send AndroidManager LoadVerifyInfo com.example.other", "wait 1", "screen");
		Assert.Contains("LockView(Clone)", fifth);
		Assert.DoesNotContain("MenuPage", fifth);
		Assert.Contains("LockView(Clone)", Run.Game(prefs, Open, "screen"));
	}
}
