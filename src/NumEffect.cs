/*
 * Holds a score and a target display. ShowScore pushes the stored score to the target through
 * setNumber, and reInit() resets the score to zero.
 */
using UnityEngine;
using System.Collections;

public class NumEffect : Sprite
{
	protected GameScoreScript Target;
	protected int score;
	public string Name = "NumEffect";
	public void reInit()
	{
		score = 0;
	}
	public void init(GameScoreScript Target, int score, Hashtable Value)
	{
		this.Target = Target;
		this.score = score;
	}
	public void Change(Hashtable Value)
	{
	}
	public void reInit(int initScore)
	{
	}
	public void ShowScore()
	{
		Target.setNumber(score);
	}
}
