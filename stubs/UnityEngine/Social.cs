// Stand-in for the Unity engine's Social API (Game Center), written from its callers (not from the real engine).
namespace UnityEngine
{
	public static class Social
	{
		public static void ReportScore(long score, string board, System.Action<bool> callback)
		{
			Player.Out.WriteLine("gamecenter: report score " + score + " to " + board);
			if (callback != null) callback(true);
		}
		public static void ShowLeaderboardUI() { Player.Out.WriteLine("gamecenter: show leaderboard"); }
	}
}
