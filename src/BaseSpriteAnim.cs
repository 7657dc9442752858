using System.Collections;
using UnityEngine;

/// <summary>
/// Looping idle animation run by the frame callback: a gentle scale pulse around the starting
/// scale. Every Type (3 is the Play button's) pulses the same way.
/// </summary>
public class BaseSpriteAnim : BaseSprite
{
	private Vector3 BaseScale;
	private float StartTime;
	private float Period = 1.2f;

	public void init(Hashtable Para)
	{
		BaseScale = transform.localScale;
		StartTime = Time.time;
		onEnterFrame("UpdateAnim");
	}

	public void UpdateAnim()
	{
		// Grows up to 6% and back once a period.
		float t = (Time.time - StartTime) / Period;
		float s = 1 + 0.03f * (1 - Mathf.Cos(t * 2 * Mathf.PI));
		transform.localScale = BaseScale * s;
	}
}
