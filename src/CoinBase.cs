using UnityEngine;

/// <summary>
/// One coin of a FlyCoin burst: it pops up from its start point and falls away to a random side
/// along a curve, then reports to Home and removes itself.
/// </summary>
public class CoinBase : BaseSprite
{
	[HideInInspector]
	public FlyCoin Home;

	private Spline spX;
	private Spline spY;
	private float StartTime;
	private float Duration;

	/// <summary>
	/// posType "unity" takes x, y as Unity pixels; anything else as Flash pixels.
	/// </summary>
	public void init(float x, float y, string posType)
	{
		float ux = x;
		float uy = y;
		if (posType != "unity")
		{
			ux = CoordinateSystem.FlashXToUnityX(x);
			uy = CoordinateSystem.FlashYToUnityY(y);
		}
		// The curve is worked out in Unity pixels: up to the control point, then down past the
		// start.
		float side = Random.Range(-150f, 150f);
		spX = new Spline(ux, ux + side / 2, ux + side);
		spY = new Spline(uy, uy + Random.Range(150f, 250f), uy - Random.Range(50f, 150f));
		Duration = Random.Range(0.5f, 0.9f);
		StartTime = Time.time;
		SetPostion(ux, uy);
		onEnterFrame("UpdateMove");
	}

	public void UpdateMove()
	{
		float t = Mathf.Clamp01((Time.time - StartTime) / Duration);
		SetPostion(spX.getPoint(t), spY.getPoint(t));
		if (t >= 1)
		{
			RemoveEnterFrame();
			if (Home != null)
				Home.MoveCompleted();
			Dispose();
		}
	}
}
