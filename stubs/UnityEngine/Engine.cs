// Stand-in for the Unity engine's internals (object registry, script callbacks, Instantiate, Destroy,
// coroutines), written from the callers in src/ (not from the real engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>(); // creation order, prefabs too
		internal static long lastId;
		internal static int frame;
		internal static bool inFrame, inCommand;
		static readonly List<Object> pending = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();
		const BindingFlags All = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Reset()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
			objects.Clear(); pending.Clear(); coroutines.Clear();
			frame = 0; inFrame = inCommand = false;
		}

		// A script method by name: any access, most derived class first; among overloads the one
		// with 1 parameter when an argument is given, else 0.
		static MethodInfo Find(Type type, string name, bool hasArg)
		{
			var key = (type, name, hasArg);
			if (cache.TryGetValue(key, out var m)) return m;
			for (var t = type; t != null && m == null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var x in t.GetMethods(All))
				{
					if (x.Name != name || x.IsGenericMethodDefinition) continue;
					int n = x.GetParameters().Length;
					if (n <= 1 && (m == null || n == (hasArg ? 1 : 0))) m = x;
				}
			return cache[key] = m;
		}

		// Calls a script callback/message; false when the component has no such method.
		internal static bool Call(Component c, string name, object arg, bool hasArg)
		{
			if (!(c is MonoBehaviour)) return false;
			var m = Find(c.GetType(), name, hasArg);
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (Exception e) { Report(e); }
			return true;
		}

		// Unity's console: `Exception: TYPE: MESSAGE` and the first stack line; the run goes on.
		internal static void Report(Exception e)
		{
			Player.Out.WriteLine("Exception: " + e.GetType().FullName + ": " + e.Message);
			// Only the first stack line is printed, where Unity's console shows the whole trace.
			string first = (e.StackTrace ?? "").Split('\n')[0].Trim();
			int i = first.IndexOf(" in ", StringComparison.Ordinal);
			if (i > 0) first = first.Substring(0, i);
			if (first.Length > 0) Player.Out.WriteLine("  " + first);
		}

		internal static List<GameObject> Subtree(GameObject g)
		{
			var list = new List<GameObject> { g };
			for (int i = 0; i < list.Count; i++) foreach (var k in list[i].transform.kids) list.Add(k.go);
			return list;
		}

		// Runs a change (SetActive, reparenting), then OnEnable/OnDisable where the live state changed.
		internal static void ChangeActive(GameObject g, Action change)
		{
			var sub = Subtree(g);
			var before = sub.Select(x => x.live).ToArray();
			change();
			for (int i = 0; i < sub.Count; i++)
			{
				bool now = sub[i].live;
				if (now != before[i])
					foreach (var c in sub[i].comps.ToArray()) if (!c.destroyed) { if (now) Enable(c); else Disable(c); }
			}
		}

		internal static void Enable(Component c)
		{
			if (!c.awoken) { c.awoken = true; Call(c, "Awake", null, false); }
			if (!c.destroyed && c.go.live && (!(c is Behaviour b) || b.enabled)) Call(c, "OnEnable", null, false);
		}

		static void Disable(Component c)
		{
			if (c.awoken && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable", null, false);
			if (c is MonoBehaviour mb) StopCoroutines(mb, null);
		}

		internal static Object Clone(Object original, Vector3? pos, Quaternion rot)
		{
			var src = original as GameObject ?? (original as Component)?.go;
			if (src == null) throw new ArgumentException("Instantiate: not a GameObject or Component");
			var map = new Dictionary<Object, Object>();
			var originals = new List<Component>();
			var root = CloneTree(src, null, map, originals);
			foreach (var s in originals) ((Component)map[s]).CopyFrom(s, map);
			root.name = src.name + "(Clone)";
			root.transform.lp = pos ?? src.transform.position;
			// When a position is given, only the Z angle of rot is kept, unlike Unity, which
			// applies the whole rotation.
			root.transform.le = pos.HasValue ? new Vector3(0, 0, rot.zDegrees) : src.transform.eulerAngles;
			foreach (var g in Subtree(root))
				if (g.live) foreach (var c in g.comps.ToArray()) if (!c.destroyed && !c.awoken) Enable(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject s, Transform parent, Dictionary<Object, Object> map, List<Component> originals)
		{
			var d = new GameObject(s.name) { activeSelf = s.activeSelf };
			map[s] = d;
			map[s.transform] = d.transform;
			originals.Add(s.transform);
			if (parent != null) { d.transform.p = parent; parent.kids.Add(d.transform); }
			foreach (var c in s.comps)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = d;
				d.comps.Add(n);
				map[c] = n;
				originals.Add(c);
			}
			foreach (var k in s.transform.kids) if (!k.go.destroyed) CloneTree(k.go, d.transform, map, originals);
			return d;
		}

		// Marks for destruction at the end of the frame (or of the current player command; at once otherwise).
		internal static void Destroy(Object o)
		{
			if (!Object.Alive(o) || pending.Contains(o)) return;
			pending.Add(o);
			// Outside a frame or player command the object is destroyed at once, unlike Unity,
			// where Destroy always waits until the current update loop ends.
			if (!inFrame && !inCommand) Flush();
		}

		internal static void Flush()
		{
			while (pending.Count > 0)
			{
				var o = pending[0];
				pending.RemoveAt(0);
				if (o.destroyed || o is Transform) continue;
				if (o is GameObject g)
				{
					var sub = Subtree(g);
					if (g.inScene)
						foreach (var x in sub) { bool live = x.live; foreach (var c in x.comps.ToArray()) Farewell(c, live); }
					foreach (var x in sub) { x.destroyed = true; foreach (var c in x.comps) c.destroyed = true; objects.Remove(x); }
					if ((object)g.transform.p != null) g.transform.p.kids.Remove(g.transform);
				}
				else if (o is Component c)
				{
					if (c.go.inScene) Farewell(c, c.go.live);
					c.destroyed = true;
					c.go.comps.Remove(c);
				}
				else o.destroyed = true;
			}
		}

		static void Farewell(Component c, bool live)
		{
			if (!c.awoken || c.destroyed) return;
			if (live) Disable(c); else if (c is MonoBehaviour mb) StopCoroutines(mb, null);
			Call(c, "OnDestroy", null, false);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (!mb.go.live)
			{
				Player.Out.WriteLine("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb, name = name };
			co.stack.Push(routine);
			coroutines.Add(co);
			co.Step();
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (var co in coroutines)
				if (ReferenceEquals(co.owner, mb) && (name == null || co.name == name)) co.done = true;
		}

		internal static void RunCoroutines()
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (!Object.Alive(co.owner) || !co.owner.go.live) { co.done = true; continue; }
				if (co.Ready) co.Step();
			}
			coroutines.RemoveAll(co => co.done);
		}
	}
}
