// Stand-in for the iTween tweening plug-in, written from its callers in src/ only:
// Hash, FadeTo, ScaleTo, ScaleFrom, MoveTo (to "x", or along "path" at "speed"), ShakeScale and ShakePosition.
// Each call adds an iTween component to the target; it runs on the game's frames (Time.time),
// sets the exact final value at the end, removes itself, then sends "oncomplete" by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	enum Kind { Fade, Scale, MoveX, Path, ShakeScale, ShakePosition }

	Kind kind;
	Hashtable args;
	float time, delay, startTime;
	/// <summary>
	/// Linear is the default here, where iTween itself defaults to easeOutExpo; Ease below also
	/// runs every name other than easeOutBack and easeInBack as linear.
	/// </summary>
	string ease = "linear";
	bool started;
	Vector3 from, to;
	Vector3[] path;
	float fromX, toX, pathLength;
	Renderer[] renderers;
	float[] fromAlpha;
	float toAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h[args[i]] = args[i + 1];
		return h;
	}

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, args.Contains("path") ? Kind.Path : Kind.MoveX); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeScale); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }

	// Sets the given scale at once and tweens back to the original one.
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 original = target.transform.localScale;
		target.transform.localScale = (Vector3)args["scale"];
		Launch(target, args, Kind.Scale).to = original;
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		t.time = Number(args, "time", 1);
		t.delay = Number(args, "delay", 0);
		if (args.Contains("easeType")) t.ease = (string)args["easeType"];
		t.startTime = Time.time;
		if (kind == Kind.Scale) t.to = (Vector3)args["scale"];
		return t;
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	// The start values are taken when the tween starts, after its delay.
	void Begin()
	{
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Fade:
				renderers = GetComponentsInChildren<Renderer>();
				fromAlpha = new float[renderers.Length];
				for (int i = 0; i < renderers.Length; i++) fromAlpha[i] = renderers[i].material.color.a;
				toAlpha = Number(args, "alpha", 0);
				break;
			case Kind.Scale:
				from = tr.localScale;
				break;
			case Kind.MoveX:
				fromX = tr.position.x;
				toX = Number(args, "x", fromX);
				break;
			case Kind.Path:
				path = (Vector3[])args["path"];
				pathLength = 0;
				for (int i = 1; i < path.Length; i++) pathLength += (path[i] - path[i - 1]).magnitude;
				if (args.Contains("speed")) time = pathLength / Number(args, "speed", 1);
				break;
			case Kind.ShakeScale:
				from = tr.localScale;
				to = (Vector3)args["amount"];
				break;
			case Kind.ShakePosition:
				from = tr.localPosition;
				to = (Vector3)args["amount"];
				break;
		}
		Send("onstart", "onstarttarget", null);
	}

	void Update()
	{
		float elapsed = Time.time - startTime;
		if (!started)
		{
			if (elapsed < delay) return;
			started = true;
			Begin();
		}
		float p = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		if (p < 1)
		{
			Apply(p, Ease(p));
			return;
		}
		Apply(1, 1);
		Destroy(this);
		Send("oncomplete", "oncompletetarget", args["oncompleteparams"]);
	}

	float Ease(float p)
	{
		const float s = 1.70158f;
		if (ease == "easeOutBack") { p -= 1; return p * p * ((s + 1) * p + s) + 1; }
		if (ease == "easeInBack") return p * p * ((s + 1) * p - s);
		return p;
	}

	void Apply(float p, float e)
	{
		Transform tr = transform;
		switch (kind)
		{
			case Kind.Fade:
				for (int i = 0; i < renderers.Length; i++)
				{
					if (!renderers[i]) continue;
					Color c = renderers[i].material.color;
					c.a = fromAlpha[i] + (toAlpha - fromAlpha[i]) * e;
					renderers[i].material.color = c;
				}
				break;
			case Kind.Scale:
				tr.localScale = from + (to - from) * e;
				break;
			case Kind.MoveX:
				tr.position = new Vector3(fromX + (toX - fromX) * e, tr.position.y, tr.position.z);
				break;
			case Kind.Path:
				tr.position = PointOnPath(e * pathLength);
				break;
			case Kind.ShakeScale:
				tr.localScale = from + Shake(p);
				break;
			case Kind.ShakePosition:
				tr.localPosition = from + Shake(p);
				break;
		}
	}

	// A random offset within the amount, shrinking to nothing as the tween ends.
	Vector3 Shake(float p)
	{
		float left = 1 - p;
		return new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * left;
	}

	/// <summary>
	/// The point moves along straight segments between the points, where iTween follows a curve
	/// through them: for the path (0,0,0), (3,4,0), (3,10,0), a distance of 7 uses up the first
	/// segment's 5 and lands 2 of 6 into the second, at (3,6,0).
	/// </summary>
	Vector3 PointOnPath(float distance)
	{
		for (int i = 1; i < path.Length; i++)
		{
			float seg = (path[i] - path[i - 1]).magnitude;
			if (distance <= seg && seg > 0) return path[i - 1] + (path[i] - path[i - 1]) * (distance / seg);
			distance -= seg;
		}
		return path[path.Length - 1];
	}

	void Send(string key, string targetKey, object param)
	{
		string method = args[key] as string;
		if (string.IsNullOrEmpty(method)) return;
		GameObject target = args.Contains(targetKey) ? args[targetKey] as GameObject : gameObject;
		if (target != null) target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
	}
}
