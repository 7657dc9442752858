using UnityEngine;

/// <summary>
/// Game Center through Social: submits scores to GameData.leaderboardID and shows the board.
/// </summary>
public class GameCenter : MonoBehaviour
{
	public void SubmitScore(int score)
	{
		Social.ReportScore(score, GameData.leaderboardID, ReportScoreHandle);
	}

	private void ReportScoreHandle(bool success)
	{
		if (GameData.IsDebug)
		{
			print("ReportScore==" + success);
		}
	}

	public void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}
}
