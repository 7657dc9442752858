/*
 * Moves a sprite along a randomized curve to the fixed Flash-coordinate point (410, 23), then
 * fades it, enlarges it and destroys it. Fly builds one Spline per axis and starts a timer. The
 * timer calls OnMoveing with a progress value in Para["Percent"], and then calls OnMoveCompleted.
 * Game must be set before the flight ends, because completion calls Game.FlyCompleted.
 */
using LitJson;
using System;
using System.Collections;
using UnityEngine;

public class FlyTime :BaseSprite{
	[HideInInspector]
	public MainPage Game;
	public IntervalTimer TimerLink;
	private Spline spX;
	private Spline spY;
	
	IntervalTimer moving2 =null;
	public FlyTime(){
		
	}
	public void Fly(){
		float time = 0.8f;
		float begin_x = x;
		float begin_y = y;
		float endx = 410;
		float endy = 23;
		// The control x lies along the end-to-start offset, scaled by 0.71 to 1.31. Starting at x
		// = 110, the offset is −300, so center_x falls between 17 and 197. For y the factor is
		// always 1.02.
		float center_x = (-endx+begin_x)* (1.01f+UnityEngine.Random.Range(-0.3f,0.3f))+endx;
		float center_y = (-endy+begin_y)* 1.02f+endy;

		spX=new Spline(begin_x, center_x, endx);
		spY=new Spline(begin_y, center_y, endy);
		// Duration runs from 0.8 to about 1.07 s. Because angle lies in 0 to 2, the final spin of
		// 90·(1−2·angle) degrees ranges from 90 to −270.
		float t= time+UnityEngine.Random.Range(0,time/3);
		float angle = UnityEngine.Random.Range(0f,2f);
		Hashtable h=new Hashtable();
		h.Add("endX", endx);
		h.Add("endY", endy);
		h.Add("angle", angle);
		// The timer is created only once per sprite and is reused if Fly runs again.
		if(moving2==null){
			moving2 = (IntervalTimer)UnityEngine.Object.Instantiate(TimerLink);
			moving2.transform.parent=this.transform;
			moving2.name = "Timer_"+IntervalTimer.ID;
			moving2.ClearInterval();
		}
		moving2.StartIntervalLoopInTimer("OnMoveing",h,this.gameObject,"OnMoveCompleted",null,t,0);
	}
	public void OnMoveing(Hashtable Para){
		float  Percent =(float)Para["Percent"];
		float angle = (float)Para["angle"];
		float x = spX.getPoint(Percent);
		float y = spY.getPoint(Percent);
		transform.position=new Vector3(CoordinateSystem.FlashXToUnityX(x)/100,CoordinateSystem.FlashYToUnityY(y)/100,0);
		float rotateangle = 90*(1-2*angle)*Percent;
		transform.eulerAngles = new Vector3(0,0,rotateangle);
	}
	public void OnMoveCompleted(Hashtable Para){
		moving2.ClearInterval();
		float end_x = (float)Para["endX"];
		float end_y = (float)Para["endY"];
		transform.localScale = new Vector3(1,1,1);
		transform.eulerAngles = new Vector3(0,0,0);
		transform.position=new Vector3(CoordinateSystem.FlashXToUnityX(end_x)/100,CoordinateSystem.FlashYToUnityY(end_y)/100,0);
		Game.FlyCompleted();
		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "easeType", "easeOutBack", "time", 0.4f));
		iTween.ScaleTo(this.gameObject,iTween.Hash("scale",new Vector3(3,3,3),
		                                           "easeType", "easeOutBack",  "time", 0.45f,"oncompletetarget", this.gameObject, "oncomplete", "Dispose"));
		
	}
	public void Dispose(){
	
		Game = null;
		base.Dispose ();
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
