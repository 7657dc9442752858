/*
 * Shows a numbered circle on a found point; Show pops it in from triple size over 0.4 seconds.
 */
using UnityEngine;

public class Quan : BaseSprite
{
	public GameScoreScript Num;
	public void init(int value)
	{
		Num.init();
		Num.setNumber (value);
	}

	public void Show()
	{
		iTween.ScaleFrom( this.gameObject,iTween.Hash(
			"scale",new Vector3(3,3,3),
			"easeType","easeOutBack",
			"time",0.4f
			)
		);
	}
}
