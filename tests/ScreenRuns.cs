/*
 * Drives scripted scenes through Run.Start, which takes newline-separated commands (gui presses,
 * waits, screen captures, clicks) plus a scene name, and Run.Screens, whose entries the tests
 * index in the order the script's screen commands appear. Where pulls object positions out of a
 * captured screen, so effects are checked by place as well as by presence. Each test asserts what
 * appears, moves and disappears between captures.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

/// <summary>The test screens, their buttons pressed as a user presses them.</summary>
public class ScreenRuns
{

	/// <summary>The world positions of the objects NAME in a screen.</summary>
	static float[][] Where(string screen, string name)
	{
		// Only lines whose trimmed text starts with the name and then " (" count, so obj_1 never
		// matches an obj_10 line; a name that is absent yields an empty array.
		return screen.Split('\n').Where(l => l.Trim().StartsWith(name + " (")).Select(l =>
		{
			// The search for '(' starts past the name, so names holding brackets work: for
			// "TrailLine_style(Clone) (1.50, 2.00)" it lands on the second bracket and yields
			// [1.5, 2].
			string p = l.Substring(l.IndexOf('(', l.IndexOf(name) + name.Length) + 1);
			// Invariant culture keeps the dot as the decimal mark whatever the machine's locale.
			return p.Substring(0, p.IndexOf(')')).Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
		}).ToArray();
	}

	[Fact]
	public void EffectsShowAndGo()
	{
		// Eleven screen commands give s[0] to s[10], in script order.
		string[] s = Run.Screens(Run.Start(string.Join("\n",
			"gui Test Exp1", "wait 0.1", "screen", "wait 1.5", "screen",
			"gui Start_Radio", "wait 0.1", "screen", "wait 0.3", "screen", "wait 1", "screen",
			"gui Star_line", "wait 0.3", "gui Star_line", "wait 0.1", "screen", "wait 1", "screen", "gui Star_line", "wait 0.1", "screen", "wait 2",
			"gui RowBombExp", "wait 0.1", "screen", "wait 1", "gui ColBombExp", "wait 0.1", "screen", "wait 1", "screen") + "\n", "effects"));
		Assert.Contains("Explosion(Clone)", s[0]);
		Assert.DoesNotContain("Explosion", s[1]);
		// The ring of sixteen closes in around its centre star, then goes.
		Assert.Equal(16, Enumerable.Range(1, 16).Count(i => Where(s[2], "obj_" + i).Length == 1));
		// Distance of the first obj_5 from the origin, so a position of (3, 4) gives 5.
		Func<string, double> radius = sc => Math.Sqrt(Where(sc, "obj_5")[0].Sum(v => v * v));
		// Over the 0.3 s between these captures the ring must shrink by more than 0.3.
		Assert.True(radius(s[3]) < radius(s[2]) - 0.3);
		Assert.Contains("Star_Small(Clone)", s[3]);
		Assert.DoesNotContain("Effect_StarRadius", s[4]);
		// One star in flight (the second press is ignored), leaving sparkles; gone at the end; then it flies again.
		Assert.Single(Where(s[5], "empty(Clone)"));
		Assert.True(Where(s[5], "Effect_starDis(Clone)").Length > 5);
		Assert.DoesNotContain("empty(Clone)", s[6]);
		Assert.Single(Where(s[7], "empty(Clone)"));
		// Row bomb: sparkles along the row (y = 0); column bomb: along the column (x = 0).
		float[][] row = Where(s[8], "Effect_starDis(Clone)"), col = Where(s[9], "Effect_starDis(Clone)");
		Assert.True(row.Length > 2 && col.Length > 2);
		// InRange bounds are inclusive, so a sparkle exactly on y = 0 passes.
		Assert.All(row, p => Assert.InRange(p[1], 0, 0.31f));
		Assert.True(row.Max(p => p[0]) - row.Min(p => p[0]) > 1);
		Assert.All(col, p => Assert.InRange(p[0], 0, 0.31f));
		Assert.True(col.Max(p => p[1]) - col.Min(p => p[1]) > 1);
		Assert.DoesNotContain("Main (", s[10]);
	}

	[Fact]
	public void EventsReachTheirHandlersOnce()
	{
		string output = Run.Start("gui Test Event_1\ngui Test Event_2\n", "events");
		// Empty entries are dropped so the trailing newline adds nothing; exactly these three
		// lines, in this order, show that each handler ran once.
		Assert.Equal(new[] { "Event_1_handle_string", "Event_1_handle_int", "Event_2_handle_string_data==100=====JANE DOE" },
			output.Split('\n', StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void ScoresAndCoinsPopFlyAndGo()
	{
		string[] s = Run.Screens(Run.Start(string.Join("\n",
			"gui PopScore Test1", "wait 0.1", "screen", "wait 1.5", "screen",
			"gui PopFlyScore Test2", "wait 0.5", "screen", "wait 1", "screen",
			"gui PopCoin Test", "wait 0.7", "screen", "wait 1.5", "screen") + "\n", "popscore"));
		Assert.Contains("PopScore_style(Clone)", s[0]);
		Assert.Contains("1(Clone)", s[0]);
		Assert.Contains("0(Clone)", s[0]);
		Assert.DoesNotContain("PopScore_style", s[1]);
		// 40 flies from (-1, -2) to (1, 2); at its end it dispatches FLY_SCORE_END and removes itself.
		float[] at = Where(s[2], "FlyScore_style(Clone)").Single();
		Assert.InRange(at[0], -1, 1);
		Assert.InRange(at[1], -2, 2);
		Assert.Contains("4(Clone)", s[2]);
		Assert.DoesNotContain("FlyScore_style", s[3]);
		Assert.Equal(15, Where(s[4], "Coin(Clone)").Length);
		Assert.DoesNotContain("FlyCoin", s[5]);
	}

	[Fact]
	public void TrailRunsToItsEndThenGoes()
	{
		string[] s = Run.Screens(Run.Start("gui trailLine1\nwait 0.5\nscreen\nwait 0.6\nscreen\nwait 0.5\nscreen\n", "trail"));
		float[] mid = Where(s[0], "TrailLine_style(Clone)").Single();
		Assert.InRange(mid[0], -1.5f, 1.5f);
		Assert.Contains("head(Clone)", s[0]);
		Assert.Contains("TrailLine_style(Clone) (1.50, 2.00)", s[1]);
		Assert.DoesNotContain("TrailLine", s[2]);
	}

	[Fact]
	public void TipOpensAfterASecondAndCloses()
	{
		// Captures at 0.9 s and 1.1 s bracket the one-second delay.
		string[] s = Run.Screens(Run.Start("wait 0.9\nscreen\nwait 0.2\nscreen\nclick CloseButton\nscreen\n", "tips"));
		Assert.DoesNotContain("TipWindows", s[0]);
		foreach (string part in new[] { "TipWindows(Clone)", "Tip0(Clone)", "CloseButton", "Arrow(Clone)" }) Assert.Contains(part, s[1]);
		Assert.DoesNotContain("TipWindows", s[2]);
	}
}
