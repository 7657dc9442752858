using System.Collections;
using UnityEngine;

/// <summary>
/// Counts the shown number towards a new score by a fixed step each frame, then sends Callback to
/// CallbackTarget.
/// </summary>
public class ChangeTweenNum : NumEffect
{
	private int ToScore;
	private int AddNum = 1;
	private float Delay = 0;
	private float StartTime;
	private string Callback;
	private GameObject CallbackTarget;

	public ChangeTweenNum()
	{
		Name = "ChangeTweenNum";
	}

	public new void init(GameScoreScript Target, int tScore, Hashtable Value)
	{
		base.init(Target, tScore, Value);
		Callback = Value["Callback"] as string;
		CallbackTarget = Value["CallbackTarget"] as GameObject;
	}

	/// <summary>
	/// Value holds Score, add (the step) and optionally delay in seconds.
	/// </summary>
	public new void Change(Hashtable Value)
	{
		ToScore = (int)Value["Score"];
		AddNum = Mathf.Abs((int)Value["add"]);
		if (AddNum == 0)
			AddNum = 1;
		Delay = Value.Contains("delay") ? (float)Value["delay"] : 0;
		StartTime = Time.time;
		onEnterFrame("UpdateTween");
	}

	public void UpdateTween()
	{
		if (Time.time - StartTime < Delay)
			return;
		// The step never overshoots the target.
		if (score < ToScore)
			score = Mathf.Min(score + AddNum, ToScore);
		else if (score > ToScore)
			score = Mathf.Max(score - AddNum, ToScore);
		ShowScore();
		if (score == ToScore)
		{
			RemoveEnterFrame();
			if (CallbackTarget != null && !string.IsNullOrEmpty(Callback))
				CallbackTarget.SendMessage(Callback, null, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Stops any count and shows initScore at once.
	/// </summary>
	public new void reInit(int initScore)
	{
		RemoveEnterFrame();
		score = initScore;
		ShowScore();
	}
}
