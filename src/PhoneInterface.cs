/*
 * Every platform hook here, covering ads, sharing, leaderboards, score saving and config updates,
 * is an empty method, so calls through this type do nothing. It also carries a controller
 * reference and a package id string.
 */
using UnityEngine;
public class PhoneInterface:EventDispatcher
{
	[HideInInspector]
	public GameControl Control;
	[HideInInspector]
	public string packId="com.welroTec.FindDifference";
	public void init ()
	{
	}

	public void ShowMoreGame ()
	{
	}

	public void ShowLeaderBoard ()
	{
	}

	public void SubmitScoreAuto ()
	{
	}

	public void SubmitHighScore ()
	{
	}

	public void TostMessage (string msg)
	{
	}

	public void ShowFeedBack ()
	{
	}

	public void ShowFaceBook ()
	{
	}

	public void ShowTwitter ()
	{
	}

	public void ShowShare ()
	{
	}

	public void ShowInterstitial ()
	{
	}

	public void HideAd ()
	{
	}

	public void ShowAd ()
	{
	}
	public void RequestGameData()
	{
	}
	public void SaveScoreData(string data)
	{
	}
	public void SaveStarData(string data)
	{
	}
	public void SaveLeveStarAndScore(int score,string stardata,string scoredata)
	{
	}
	public void LeaderBoardScoreCallback (string score)
	{
	}
	public void VerifyPackageId()
	{
	}
	public void UpdateOnlineConfig()
	{
	}
}
