/*
 * A polling timer driven by LateUpdate that calls methods by name through SendMessage on a target
 * object, or on its own object when no target is set. loopType selects the mode: 1 repeats every
 * timeValue seconds, 2 sends the update with Percent each frame until the limit and then sends
 * complete, and 3 fires once. Each start method overwrites the single shared state. An optional
 * delay runs first, and pausing shifts LastTime by the paused span. ClearInterval returns it to
 * idle.
 */
using UnityEngine;
using System.Collections;

public class IntervalTimer : MonoBehaviour {
	
	private bool Running=false;
	private bool Pause = false;
	private float PauseTimes = 0;
	
	private string updateHandle;
	private GameObject updatetarget;
	private Hashtable updatePara;
	private float timeValue = 0;
	
	private float LastTime = 0;
	private float loopType = 0;
	
	private float DelayTime = 0;
	
	private string completeHandle;
	private Hashtable completePara;
	
	[HideInInspector]
	public int Ease;
	
	public static int ID = 0;
	
	public IntervalTimer()
	{
		// A static count of constructed instances that GameTimer uses to name its timer.
		ID++;
	}
	
	/// <summary>
	/// Takes effect at the next elapsed-time comparison and is ignored while stopped.
	/// </summary>
	public void UpdateTimeValue(float t) {
		if(!Running)return;
		timeValue = t;
	}
	
	public void StartIntervalLoop(string OnUpdate, Hashtable OnUpdatePara, GameObject Target, float time, float delay) {
		loopType = 1;
		updateHandle = OnUpdate;
		updatePara = OnUpdatePara;
		updatetarget = Target;
		timeValue = time;
		DelayTime = delay;
		Running = true;
	}
	public void StartIntervalOneTime(string OnComplete, Hashtable OnCompletePara, GameObject Target, float time, float delay) {
		loopType = 3;
		updateHandle = OnComplete;
		updatePara = OnCompletePara;
		updatetarget = Target;
		timeValue = time;
		DelayTime = delay;
		Running = true;
	}
	
	public void StartIntervalLoopInTimer(string OnUpdate, Hashtable OnUpdatePara, GameObject Target, string OnComplete, Hashtable OnCompletePara, float Limittime, float delay) {
		loopType = 2;
		updateHandle = OnUpdate;
		updatePara = OnUpdatePara;
		updatetarget = Target;
		completeHandle = OnComplete;
		// With no complete table, a non-null update table is shared by reference, so the complete
		// message also carries the last Percent entry.
		if(OnCompletePara==null) {
			completePara = OnUpdatePara;
		}
		else
		{
			completePara = OnCompletePara;
		}
		timeValue = Limittime;
		DelayTime = delay;
		Running = true;
	}
	
	void LateUpdate () {

		if(!Running || Pause) return;
		// A LastTime of 0 means not started: the first running frame stamps it. The delay phase
		// resets it to 0, so the interval counts from the frame after the delay ends.
		if(LastTime==0) {LastTime = Time.time;}
		if(DelayTime>0) {
			float currentTime=Time.time;
			if(currentTime-LastTime>=DelayTime) {
				DelayTime=0;
				LastTime=0;
			}
			return;
		}
		if(loopType == 1) {
			float currentTime=Time.time;
			// For example, with timeValue 1 started at 10.0, a frame at 11.02 fires and stores
			// 11.02, so late frames push later ticks back instead of catching up.
			if(currentTime-LastTime>=timeValue) {
				LastTime = currentTime;
				if(updateHandle!=null) {
					CallBack(updateHandle, updatePara);
				}
			}
		}
		else if(loopType == 2) {
			float currentTime=Time.time;
			if(currentTime-LastTime>=timeValue) {
				Running = false;
				CallBack(completeHandle, completePara);
			}
			else
			{
				// A limit of 2 with 0.5 s elapsed gives Percent 0.25.
				float Percent = (currentTime-LastTime)/timeValue;
				if(updatePara==null) updatePara = new Hashtable();
				if(updatePara.ContainsKey("Percent")) {
					updatePara["Percent"] = Percent;
				}
				else
				{
					updatePara.Add("Percent", Percent);
				}
				
				CallBack(updateHandle, updatePara);
			}
		}
		else if(loopType == 3) {
			float currentTime=Time.time;
			if(currentTime-LastTime>=timeValue) {
				Running = false;
				if(updateHandle!=null) {
					CallBack(updateHandle, updatePara);
				}
			}
		}
		
	}
	
	public void PauseTimer() {
		if(!Running ||Pause) return ;
		PauseTimes = Time.time;
		Pause = true;
	}
	
	public void ResumeTimer() {
		if(Pause) {
			// Paused at 5 and resumed at 8, a LastTime of 4 becomes 7, so the paused seconds don't
			// count as elapsed.
			LastTime = LastTime + Time.time - PauseTimes;
			Pause = false;
		}
	}
	
	public void ChangeCompletePara(object Key, object Value) {
		if(updatePara.Contains(Key)) {
			updatePara.Remove(Key);
		}
		updatePara.Add(Key, Value);
	}
	
	public object GetCompleteParavalue(object Key) {
		object value = updatePara[Key];
		if(updatePara.Contains(Key)) {
			updatePara.Remove(Key);
		}
		return value;
	}
	
	/// <summary>
	/// Returns the full timeValue before the first frame stamps LastTime, and 0 when stopped or
	/// expired.
	/// </summary>
	public float GetOnTimeLeftTime() {
		if(Running) {
			if(LastTime == 0) {
				return timeValue;
			}
			else
			{
				float currentTime=Time.time;
				float leftTtimes=timeValue-(currentTime-LastTime);
				
				if(leftTtimes<=0) {
					return 0;
				}
				else
				{
					return leftTtimes;
				}
			}
		}
		return 0;
	}
	
	public bool isRunning() {
		return Running;
	}
	
	private void CallBack(string callbackType, Hashtable callbackPara) {
		GameObject CallbackTarget=null;
		if(updatetarget==null) {
			CallbackTarget = gameObject;
		}
		else {
			CallbackTarget = updatetarget;
		}
		
		// Without a table the message is sent with no argument, so parameterless handlers can be
		// targeted.
		if(callbackPara!=null) {
			CallbackTarget.SendMessage(callbackType, callbackPara);
		}
		else
		{
			CallbackTarget.SendMessage(callbackType);
		}
	}
	
	public void ClearInterval() {
		// Resets every mode, timing and callback field, so the next start begins from scratch.
		Ease = 0;
		loopType = 0;
		LastTime = 0;
		DelayTime = 0;
		Running = false;
		Pause = false;
		updateHandle = null;
		updatePara=null;
		updatetarget = null;
		completeHandle = null;
		completePara = null;
	}
	
	public void Dispose() {
		ClearInterval();
		Destroy(gameObject);
	}
}
