/*
 * Counts a level's time down and shows it as a bar whose mask scales toward timer/allTime, with a
 * fire effect following the bar's end. The remaining fraction is mapped to 3, 2 or 1 stars using
 * the GameConfig thresholds. init creates a private IntervalTimer and the effect, and must run
 * before start. start runs a per-frame bar update and an interval loop that ticks
 * UpdateTimeHandler.
 */
using UnityEngine;

public class GameTimer : BaseSprite {


	
	public GameObject MaskObject;
	public GameObject TimeFire_link;
	[HideInInspector]
	public MainPage Game;
	
	public IntervalTimer TimerLink;
	private IntervalTimer UpdateTimer;
	
	public float timer {
		get{return _timer;}
	}
	private float _timer;
	
	private float timerStep;
	private float allTime;
	
	private bool _isPause = false;
	
	private bool TimeOver=false;
	
	
	private GameObject TimeFireObj;
	
	
	public Animator Star2;
	public Animator Star3;
	private int _starNum = 3;
	private bool star2_light = true;
	private bool star3_light = true;
	
	public void init() {
		UpdateTimer = Instantiate(TimerLink) as IntervalTimer;
		UpdateTimer.transform.parent = transform;

		UpdateTimer.name = "Timer_"+IntervalTimer.ID;
		UpdateTimer.ClearInterval();
		
		TimeFireObj = Instantiate(TimeFire_link) as GameObject;
		TimeFireObj.transform.parent = transform;
		TimeFireObj.renderer.sortingLayerName = "Effect";
		TimeFireObj.transform.position = new Vector3(MaskObject.transform.position.x + 2.36f, transform.position.y-0.04f, 0);
	}
	
	/// <summary>
	/// Zeroes the clock and marks time over. unPause then only clears _isPause, so the bar animates
	/// to empty, while TimeOver keeps a paused interval timer from resuming.
	/// </summary>
	public void TimerPerToZero() {
		TimeOver = true;
		_timer = 0;
		unPause();
	}
	
	public void start(float startTime, float timeSpeed, float allTime) {
		stopTime();
		
		_timer = startTime;
		// timeSpeed is in milliseconds: a value of 1000 gives one tick per second, and each tick
		// subtracts one from _timer.
		timerStep = timeSpeed/1000;
		
		this.allTime = allTime;
		_isPause = false;
		TimeOver = false;
		
		onEnterFrame("updateBar");
		UpdateTimer.ClearInterval();
		UpdateTimer.StartIntervalLoop("UpdateTimeHandler", null, gameObject, timerStep, 0);
	}
	
	private void UpdateTimeHandler() {
		// The zero check comes before the decrement, so time-out fires on the tick after _timer
		// reaches 0, including when subTime set it to 0.
		if(_timer==0) {
			UpdateTimer.ClearInterval();
			Destroy(TimeFireObj.gameObject);
			TimeFireObj = null;
			Game.timeOutHandle();
		}
		else
		{
			_timer = _timer-1;
		}
		
		// Each star animator gets SetBool only when its cached light flag changes.
		float percent = _timer/allTime;
		if(percent>GameConfig.Star3_percent) {
			
			_starNum = 3;
			
			if(!star3_light){
				star3_light=true;
				Star3.SetBool("Light", star3_light);
			}
			if(!star2_light){
				star2_light=true;
				Star2.SetBool("Light", star2_light);
			}
		}
		else if(percent>GameConfig.Star2_percent) {
			
			_starNum = 2;
			
			if(star3_light){
				star3_light=false;
				Star3.SetBool("Light", star3_light);
			}
			if(!star2_light){
				star2_light=true;
				Star2.SetBool("Light", star2_light);
			}
		}
		else
		{
			_starNum = 1;
			
			if(star3_light){
				star3_light=false;
				Star3.SetBool("Light", star3_light);
			}
			if(star2_light){
				star2_light=false;
				Star2.SetBool("Light", star2_light);
			}
		}
		
		
		
	}
	
	public int getStarNum() {
		return _starNum;
	}
	
	private void updateBar() {
		if(_isPause) return ;
		
		float percent = _timer/allTime;
		Vector3 old = MaskObject.transform.localScale;
		float diffTrans = percent - old.x;
		// The mask moves a tenth of the way to its target each frame; at scale 1.0 and percent 0.5
		// the next frame gives 0.95.
		MaskObject.transform.localScale = new Vector3(old.x+diffTrans*0.1f, 1,1);
		
		if(TimeFireObj!=null) {
			TimeFireObj.transform.position = new Vector3(MaskObject.transform.position.x + 2.38f*MaskObject.transform.localScale.x, transform.position.y-0.04f, 0);
			
		}
	}
	
	public void addTime(float ary) {
		_timer = _timer+ary;
		// Clamping keeps percent at or below 1.
		if(_timer>allTime) _timer = allTime;
	}
	
	public void subTime(float ary) {
		_timer = _timer-ary;
		if(_timer<=0) _timer=0;
	}
	
	
	public void stopTime() {
		_timer = 0;
		
		RemoveEnterFrame();
		if(UpdateTimer!=null ) {
			UpdateTimer.ClearInterval();
		}
	}
	
	public void pause() {
		if(UpdateTimer!=null ) {
			_isPause = true;
			UpdateTimer.PauseTimer();
		}
	}
	public void unPause() {
		if(UpdateTimer!=null ) {
			_isPause = false;
			if(!TimeOver) {
				UpdateTimer.ResumeTimer();
			}
		}
	}
	
	public int getLefTime() {
		return (int)_timer;
	}
}
