/*
 * Shows a new score and pulses the target: UpdateTween, run each frame, scales it from 1 up to 1.5
 * over 0.3 s, back down over another 0.3 s, then resets to 1 and stops.
 */
using UnityEngine;
using System.Collections;
public class SaleTweenNum : NumEffect 
{
	private float SaleCurTime;
	private bool DoBack = false;
	private float SaledoTime = 0.3f;
	public SaleTweenNum()
	{
		Name = "SaleTweenNum";
		DalayTime = 0.01f;
	}
	
	public new void reInit()
	{
		base.reInit ();
	}

	public new void init(GameScoreScript Target,int tScore,Hashtable Value)
	{
		base.init (Target, tScore, Value);
	}

	public void Change(Hashtable Value)
	{
		score = (int)Value ["Score"];
		ShowScore ();
		RemoveEnterFrame ();
		DoBack = false;
		SaleCurTime = 0;
		onEnterFrame ("UpdateTween");
	}

	public void UpdateTween()
	{
		// Zero means the current phase has not started, so its first frame records the start time.
		if (SaleCurTime == 0) {
			SaleCurTime = Time.time;		
		}
		float curTime = Time.time - SaleCurTime;
		if(curTime < SaledoTime)
		{
			float Sacle = 1.0f;
			if(!DoBack)
			{
				// At 0.15 s, 0.15/0.3 gives 0.5, so the scale is 1.25.
				Sacle = 1.0f + linear(0.0f,0.5f,curTime/SaledoTime);
			}
			else
			{
				Sacle = 1.0f + linear(0.5f,0.0f,curTime/SaledoTime);
			}
			Target.transform.localScale = new Vector3(Sacle,Sacle,Sacle);
		}
		else
		{
			if(!DoBack)
			{
				// Restarts the clock for the shrink phase.
				SaleCurTime = 0;
				DoBack = true;
			}
			else
			{
				Target.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				RemoveEnterFrame();
			}			
		}
	}

	float linear( float start, float end, float value)
    {
		return Mathf.Lerp(start, end, value);
    }
}
