/*
 * Builds the test scenes by name: Build picks one builder, or returns false and builds nothing for
 * an unknown name. Each builder puts the script under test on a new object and fills its links.
 * Each scene gets its own IntervalTimer, and Effects and Trail each get their own sparkle from
 * Sparkle.
 */
using UnityEngine;
using static Build;

/// <summary>
/// The five test screens, each its script's object and the prefabs its fields point at.
/// </summary>
public static class TestScenes
{
	public static bool Build(string scene)
	{
		switch (scene)
		{
			case "effects": Effects(); return true;
			case "events": new GameObject("EventEx").AddComponent<EventEx>().empty_link = Prefab<Sprite>("empty"); return true;
			case "popscore": PopScores(); return true;
			case "trail": Trail(); return true;
			case "tips": Tips(); return true;
		}
		return false;
	}

	/// <summary>A sparkle whose Bg pictures are picked by its Type (0 and 1).</summary>
	static Effect_starDis Sparkle()
	{
		Effect_starDis sparkle = Prefab<Effect_starDis>("Effect_starDis", false);
		// Bg[0] is the star picture and Bg[1] the dot.
		sparkle.Bg = new GameObject[] { Prefab("star"), Prefab("dot") };
		return sparkle;
	}

	static void Effects()
	{
		Main main = new GameObject("Main").AddComponent<Main>();
		main.TimerLink = Prefab<IntervalTimer>("IntervalTimer", false);
		main.Exp1_bouns = Prefab<RemoveExplision>("Explosion").gameObject;
		main.StarRadius_link = Prefab<Effect_StarRadius>("Effect_StarRadius");
		main.StarRadius_link.StarObj = Prefab<Star_Small>("Star_Small");
		main.StarDis_link = Sparkle();
		main.empty_link = Prefab<Sprite>("empty");
		main.RowBomb_link = Prefab<Effect_RowBomb>("Effect_RowBomb");
		// The row bomb shares main's sparkle rather than getting a second one.
		main.RowBomb_link.StarDis_link = main.StarDis_link;
	}

	static void PopScores()
	{
		IntervalTimer timer = Prefab<IntervalTimer>("IntervalTimer", false);
		Num num = Digits();
		PopScore pop = new GameObject("PopScore").AddComponent<PopScore>();

		pop.PopScore_link1 = Prefab<PopScore_style>("PopScore_style");
		pop.PopScore_link1.Txt = Number(pop.PopScore_link1.gameObject, "Txt", "WinNum", 2, 0, 0, num, null);
		pop.PopScore_link1.disTxt_link = new GameObject[] { Prefab("Combo"), Prefab("Chain"), Prefab("Coin") };

		pop.FlyScore_link = Prefab<FlyScore_style>("FlyScore_style");
		pop.FlyScore_link.Txt = Number(pop.FlyScore_link.gameObject, "Txt", "WinNum", 2, 0, 0, num, null);
		// FlyScore and FlyCoin share one timer; PopScore_style is given none.
		pop.FlyScore_link.TimerLink = timer;

		pop.FlyCoin_link = Prefab<FlyCoin>("FlyCoin", false);
		pop.FlyCoin_link.TimerLink = timer;
		pop.FlyCoin_link.Coin = Prefab<CoinBase>("Coin");
	}

	static void Trail()
	{
		TrailLine_Main main = new GameObject("TrailLine_Main").AddComponent<TrailLine_Main>();
		main.TrailLine_link = Prefab<TrailLine1>("TrailLine1", false);
		main.TrailLine_link.TimerLink = Prefab<IntervalTimer>("IntervalTimer", false);
		TrailLine_style style = Prefab<TrailLine_style>("TrailLine_style", false);
		style.TrailHead_link = Prefab("head");
		style.StarDis_link = Sparkle();
		main.TrailLine_link.TrailLine_Link = style;
	}

	static void Tips()
	{
		TipEx tips = new GameObject("TipEx").AddComponent<TipEx>();
		tips.TimerLink = Prefab<IntervalTimer>("IntervalTimer", false);
		TipWIndowsScript window = Prefab<TipWIndowsScript>("TipWindows", false);
		GameObject w = window.gameObject;
		window.TipInfo = Child(w, "TipInfo");
		window.Top_BG = Picture(w, "Top_BG");
		window.Center_BG = Picture(w, "Center_BG");
		window.Buttom_BG = Picture(w, "Buttom_BG");
		window.CloseButton = Button(w, "CloseButton").gameObject;
		// Both arrays have 12 slots, one for each of Tip0 to Tip11, and the loop below fills every
		// slot.
		window.Tip_link = new GameObject[12];
		window.Tip_row = new int[12];
		for (int i = 0; i < 12; i++)
		{
			window.Tip_link[i] = Prefab("Tip" + i);
			// Rows cycle 1, 2, 3: tip 0 gets 1, tip 4 gets 1 + 4 % 3 = 2, and tip 11 gets 1 + 11 %
			// 3 = 3.
			window.Tip_row[i] = 1 + i % 3;
		}
		window.Arrow_link = Prefab<Animator>("Arrow");
		tips.Tipwindows_link = window;
	}
}
