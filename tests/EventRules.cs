/*
 * Checks the rules the test screens rely on, in-process after Player.Reset(0): dispatchers keep
 * their keys apart, IntervalTimer's three schedules fire on time and stop counting while paused,
 * and a tip's arrow faces its spot. Game time moves only through Player.Command("wait ..."), so
 * each assertion sits at a known time. TimerReceiver is the target the timers call by method name,
 * and it records each call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Receives a timer's calls and notes them with the game time.</summary>
public class TimerReceiver : MonoBehaviour
{
	public List<string> Calls = new List<string>();
	public List<float> Percents = new List<float>();

	void Tick() { Calls.Add("tick"); }
	void Once(Hashtable p) { Calls.Add("once " + p["N"]); }
	void Step(Hashtable p) { Percents.Add((float)p["Percent"]); }
	void Done(Hashtable p) { Calls.Add("done " + p["N"]); }
}

/// <summary>The rules the test screens rest on: events, IntervalTimer's schedules and the tip's arrow (in-process).</summary>
public class EventRules
{
	[Fact]
	public void Dispatchers_KeepKeysApart_DropRemovedListeners_AndPassData()
	{
		Player.Reset(0);
		GameObject go = new GameObject("Dispatchers");
		// EventDispatcher and Sprite both go through IDispatcher, so each must pass the same
		// checks.
		foreach (IDispatcher d in new IDispatcher[] { go.AddComponent<EventDispatcher>(), go.AddComponent<Sprite>() })
		{
			var calls = new List<string>();
			EventHandlerFunction byName = () => calls.Add("name"), byId = () => calls.Add("id");
			d.addEventListener("1", byName);
			d.addEventListener(1, byId);
			d.dispatch("1");
			d.dispatch(1);
			d.removeEventListener("1", byName);
			d.dispatch("1");
			d.dispatch(1);
			// The int 1 and the string "1" are separate keys: each of the first two dispatches
			// reaches only its own listener, and after byName is removed only byId answers, which
			// gives name, id, id.
			Assert.Equal(new[] { "name", "id", "id" }, calls);

			object payload = new EventData(100, "A"), got = null;
			d.addEventListener("data", e => got = e.data);
			d.dispatch("data", payload);
			Assert.Same(payload, got);
		}
	}

	static (IntervalTimer, TimerReceiver) Timer()
	{
		Player.Reset(0);
		GameObject go = new GameObject("Timer");
		return (go.AddComponent<IntervalTimer>(), new GameObject("Receiver").AddComponent<TimerReceiver>());
	}

	[Fact]
	public void Loop_RepeatsEachInterval_AndPausedTimeDoesNotCount()
	{
		var (timer, r) = Timer();
		timer.StartIntervalLoop("Tick", null, r.gameObject, 1, 0);
		Player.Command("wait 1.5");
		Assert.Single(r.Calls);
		timer.PauseTimer();
		Player.Command("wait 2");
		timer.ResumeTimer();
		// Unpaused time is 1.5 + 0.4 = 1.9 s, short of the second 1 s interval; 0.2 s more makes
		// 2.1 s.
		Player.Command("wait 0.4");
		Assert.Single(r.Calls);
		Player.Command("wait 0.2");
		Assert.Equal(2, r.Calls.Count);
	}

	[Fact]
	public void OneTime_FiresOnceAfterDelayAndTime_AndPausedTimeDoesNotCount()
	{
		var (timer, r) = Timer();
		timer.StartIntervalOneTime("Once", new Hashtable { { "N", 7 } }, r.gameObject, 1, 0.5f);
		Player.Command("wait 1");
		timer.PauseTimer();
		Player.Command("wait 1");
		timer.ResumeTimer();
		Player.Command("wait 0.4");
		// Unpaused time is 1 + 0.4 = 1.4 s, short of the 1 + 0.5 = 1.5 s the call waits for; the
		// next 0.3 s reaches 1.7 s.
		Assert.Empty(r.Calls);
		Player.Command("wait 0.3");
		Assert.Equal(new[] { "once 7" }, r.Calls);
		Player.Command("wait 2");
		Assert.Single(r.Calls);
		Assert.False(timer.isRunning());
	}

	[Fact]
	public void Percent_RisesBelowOneThenCompletesOnce_AndPausedTimeDoesNotCount()
	{
		var (timer, r) = Timer();
		timer.StartIntervalLoopInTimer("Step", new Hashtable { { "N", 3 } }, r.gameObject, "Done", null, 1, 0);
		Player.Command("wait 0.5");
		timer.PauseTimer();
		int steps = r.Percents.Count;
		Player.Command("wait 1");
		Assert.Equal(steps, r.Percents.Count);
		timer.ResumeTimer();
		Player.Command("wait 0.3");
		Assert.Empty(r.Calls);
		Player.Command("wait 0.3");
		Assert.Equal(new[] { "done 3" }, r.Calls);
		// Step reports rise strictly, start near 0 and stay below 1, and Done comes alone once 0.5
		// + 0.3 + 0.3 = 1.1 s of unpaused time has passed.
		Assert.True(r.Percents.Zip(r.Percents.Skip(1), (a, b) => a < b).All(x => x));
		Assert.InRange(r.Percents.First(), 0, 0.05f);
		Assert.InRange(r.Percents.Last(), 0.9f, 0.999f);
		Player.Command("wait 1");
		Assert.Single(r.Calls);
	}

	[Fact]
	public void TheTipArrowPointsFromTheMovedTipToItsSpot()
	{
		Player.Reset(0);
		TestScenes.Build("tips");
		TipEx tips = Player.Find("TipEx").GetComponent<TipEx>();
		// A spot near the top puts the tip below it; near the bottom, above it.
		foreach (float y in new[] { 2f, -2f })
		{
			tips.ShowTip(new Hashtable { { "N", 0 }, { "x", 1f }, { "y", y } });
			Player.Command("wait 0.1");
			Transform arrow = Player.Find("Arrow(Clone)").transform;
			Vector3 from = Player.Find("TipInfo").transform.position;
			float angle = Mathf.Atan2(arrow.position.y - from.y, arrow.position.x - from.x) * 180 / Mathf.PI;
			// The angle is in -180 to 180 degrees and eulerAngles.z in 0 to 360, so -90 is
			// compared as 270, to three decimal places.
			Assert.Equal((angle + 360) % 360, arrow.eulerAngles.z, 3);
		}
	}
}
