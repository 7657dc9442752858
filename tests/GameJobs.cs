using System.Linq;
using Xunit;

/// <summary>Jobs G1 to G7: the game on Android, run from the start as a user runs it.</summary>
public class GameJobs
{
	[Fact]
	public void G1_StartShowsTheMenuAndTheSignInTopUp()
	{
		string output = Run.Game(Run.NewPrefs(), "wait 1", "screen", "click Sign/Close", "wait 1", "screen");
		Assert.Contains("activity: onEvent RequestGameData", output);
		Assert.Contains("activity: onEvent VerifyPackageId", output);
		string first = string.Join("\n", output.Split("screen t=")[1]);
		Assert.Contains("MenuPage(Clone)", first);
		Assert.Contains("Sign(Clone)", first);
		Assert.Single(first.Split('\n'), l => l.Trim().StartsWith("Time (") || l.Trim().StartsWith("Search ("));
		Assert.DoesNotContain(Run.LastScreen(output), l => l.Contains("Sign(Clone)"));
	}
}
