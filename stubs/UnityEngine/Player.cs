// Stand-in for the Unity engine's player: the frame loop and the input, driven by text commands
// (wait, click, gui, send, apppause, screen, # comment). Written from the callers in src/ (not from the real engine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		// Every stand-in prints here.
		public static TextWriter Out = Console.Out;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		// A fresh world: no objects, time 0, Random seeded, input and GUI cleared, 800x480, PlayerPrefs in memory and empty.
		public static void Reset(int seed)
		{
			Engine.Reset();
			Random.rng = new System.Random(seed);
			Input.mousePosition = Vector3.zero;
			GUI.pending = null;
			GUI.skin = new GUISkin();
			Screen.width = 800;
			Screen.height = 480;
			PlayerPrefs.Reset();
		}

		// A root GameObject that is an asset: outside the scene, nothing on it runs until it is instantiated.
		public static GameObject Prefab(string name) { return new GameObject(name) { isPrefab = true }; }

		// One frame: Start+Update, coroutines, LateUpdate, OnGUI, then the destroys.
		public static void Frame()
		{
			bool outer = Engine.inFrame;
			Engine.inFrame = true;
			Engine.frame++;
			var objs = Engine.objects.Where(g => g.inScene).ToArray();
			foreach (var g in objs)
				foreach (var c in g.comps.ToArray())
				{
					if (!Due(c, g, false)) continue;
					if (!c.started) { c.started = true; Engine.Call(c, "Start", null, false); }
					if (Due(c, g, true)) Engine.Call(c, "Update", null, false);
				}
			Engine.RunCoroutines();
			foreach (var name in new[] { "LateUpdate", "OnGUI" })
				foreach (var g in objs)
					foreach (var c in g.comps.ToArray())
						if (Due(c, g, true)) Engine.Call(c, name, null, false);
			Engine.Flush();
			Engine.inFrame = outer;
		}

		static bool Due(Component c, GameObject g, bool started)
		{
			return c is MonoBehaviour mb && !c.destroyed && c.awoken && (c.started || !started) && mb.enabled && g.live;
		}

		public static void Run(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null) Command(line);
		}

		public static void Command(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line[0] == '#') return;
			int sp = line.IndexOf(' ');
			string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
			bool outer = Engine.inCommand;
			Engine.inCommand = true;
			try
			{
				switch (cmd)
				{
					case "wait":
						double secs;
						if (!double.TryParse(rest, NumberStyles.Float, Inv, out secs)) goto default;
						for (int i = (int)Math.Round(secs * 60); i > 0; i--) Frame();
						break;
					case "click": Click(rest); break;
					case "gui":
						GUI.pending = rest;
						Frame();
						if (GUI.pending != null) Out.WriteLine("no such button: " + rest);
						GUI.pending = null;
						break;
					case "send":
						var p = rest.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
						if (p.Length < 2) goto default;
						var target = Find(p[0]);
						if (target == null) Out.WriteLine("no such object: " + p[0]);
						else target.SendMessage(p[1], p.Length > 2 ? p[2] : "", SendMessageOptions.DontRequireReceiver);
						break;
					case "apppause":
						bool paused;
						if (!bool.TryParse(rest, out paused)) goto default;
						foreach (var g in Engine.objects.Where(x => x.live).ToArray())
							foreach (var c in g.comps.ToArray()) if (!c.destroyed) Engine.Call(c, "OnApplicationPause", paused, true);
						break;
					case "screen": ShowScreen(); break;
					default: Out.WriteLine("unknown command: " + line); break;
				}
			}
			finally
			{
				Engine.inCommand = outer;
				if (!outer) Engine.Flush();
			}
		}

		static void Click(string rest)
		{
			var t = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			float x = 0, y = 0;
			bool at = t.Length >= 3 && float.TryParse(t[t.Length - 2], NumberStyles.Float, Inv, out x) && float.TryParse(t[t.Length - 1], NumberStyles.Float, Inv, out y);
			string name = string.Join(" ", t.Take(at ? t.Length - 2 : t.Length));
			if (at) Input.mousePosition = new Vector3(x, y, 0);
			var g = Find(name, true, at);
			if (g == null) { Out.WriteLine("no such object: " + name); return; }
			if (!at)
			{
				var cam = Camera.main;
				if (cam != null) { var s = cam.WorldToScreenPoint(g.transform.position); Input.mousePosition = new Vector3(s.x, s.y, 0); }
			}
			var comps = g.comps.ToArray();
			foreach (var c in comps) if (!c.destroyed) Engine.Call(c, "OnMouseDown", null, false);
			Frame();
			if (g) foreach (var c in comps) if (!c.destroyed) Engine.Call(c, "OnMouseUp", null, false);
			Frame();
		}

		// The most recently created active scene object whose path ends with PATH ("(Clone)" may be left off).
		// A click at a point takes, of several such objects, the one nearest to that point on screen.
		public static GameObject Find(string path) { return Find(path, false, false); }

		static GameObject Find(string path, bool clickable, bool nearest)
		{
			var segs = path.Split('/');
			var cam = nearest ? Camera.main : null;
			GameObject best = null;
			float bestDistance = float.MaxValue;
			foreach (var g in Engine.objects)
			{
				if (!g.live || !Matches(g, segs)) continue;
				if (clickable && !g.comps.Any(c => c is Collider2D col && !c.destroyed && col.enabled)) continue;
				float d = 0;
				if (cam != null) { var p = cam.WorldToScreenPoint(g.transform.position); d = (p.x - Input.mousePosition.x) * (p.x - Input.mousePosition.x) + (p.y - Input.mousePosition.y) * (p.y - Input.mousePosition.y); }
				if (d <= bestDistance) { best = g; bestDistance = d; }
			}
			return best;
		}

		static bool Matches(GameObject g, string[] segs)
		{
			var t = g.transform;
			for (int i = segs.Length - 1; i >= 0; i--, t = t.p)
			{
				if ((object)t == null) return false;
				string n = t.go.name;
				while (n != segs[i] && n.EndsWith("(Clone)")) n = n.Substring(0, n.Length - 7);
				if (n != segs[i]) return false;
			}
			return true;
		}

		// `screen`: what the renderer would show, as a tree: active scene objects that have a renderer,
		// a collider or an animator (or such descendants); objects parked far off screen are left out.
		static void ShowScreen()
		{
			Out.WriteLine("screen t=" + F(Time.time));
			var lines = new List<string>();
			foreach (var g in Engine.objects)
				if (g.live && (object)g.transform.p == null) Show(g, 1, lines);
			foreach (var l in lines) Out.WriteLine(l);
		}

		static void Show(GameObject g, int depth, List<string> lines)
		{
			var pos = g.transform.position;
			if (Math.Abs(pos.x) > 100 || Math.Abs(pos.y) > 100) return;
			var sb = new StringBuilder(new string(' ', 2 * depth)).Append(g.name);
			sb.Append(" (").Append(F(pos.x)).Append(", ").Append(F(pos.y)).Append(')');
			if (F(g.transform.localScale.x) != "1.00") sb.Append(" scale ").Append(F(g.transform.localScale.x));
			var r = g.GetComponent<Renderer>();
			if (r != null)
			{
				float a = r.material.color.a * (r is SpriteRenderer s ? s.color.a : 1);
				if (F(a) != "1.00") sb.Append(" alpha ").Append(F(a));
			}
			if (g.comps.Any(c => c is Collider2D col && !c.destroyed && !col.enabled)) sb.Append(" collider off");
			foreach (var c in g.comps)
				if (c is Animator an && !c.destroyed && an.flags.Count > 0)
					sb.Append(" [").Append(string.Join(" ", an.flags.Select(kv => kv.Key + "=" + (kv.Value ? "true" : "false")))).Append(']');
			int at = lines.Count;
			foreach (var k in g.transform.kids) if (k.go.live) Show(k.go, depth + 1, lines);
			if (lines.Count > at || g.comps.Any(c => !c.destroyed && (c is Renderer || c is Collider2D || c is Animator)))
				lines.Insert(at, sb.ToString());
		}

		static string F(float v)
		{
			string s = v.ToString("0.00", Inv);
			return s == "-0.00" ? "0.00" : s;
		}
	}
}
