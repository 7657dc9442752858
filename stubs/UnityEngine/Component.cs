// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour and coroutines,
// written from the callers in src/ (not from the real engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : class { return go.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }

		public Renderer renderer { get { return go.renderer; } }
		public Collider2D collider2D { get { return go.collider2D; } }
		public Camera camera { get { return go.camera; } }
		public AudioSource audio { get { return go.audio; } }

		// Instantiate: copies this component's own state from the original (map: original -> clone).
		internal virtual void CopyFrom(Component src, Dictionary<Object, Object> map) { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && go.live && !destroyed) Engine.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { _enabled = ((Behaviour)src)._enabled; }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Player.Out.WriteLine(message == null ? "Null" : message.ToString()); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		// Finds the IEnumerator method by name (any access, most derived class first).
		public Coroutine StartCoroutine(string methodName)
		{
			for (var t = GetType(); t != null; t = t.BaseType)
			{
				var m = t.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null) return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
			}
			throw new MissingMethodException(GetType().Name, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

		// Public and [SerializeField] fields of the script's own classes, as Unity serializes them.
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			const BindingFlags all = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (var t = src.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(all))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && Serializable(f.FieldType))
						f.SetValue(this, Remap(f.GetValue(src), map));
		}

		/// <summary>
		/// Only primitives, enums, strings, Vector3, Color, Rect, Quaternion, engine objects and
		/// one-dimensional arrays of them count. A List&lt;T&gt; or [Serializable] class field
		/// therefore keeps the clone's own initial value, unlike Unity, which copies both on
		/// Instantiate.
		/// </summary>
		static bool Serializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Color)
				|| t == typeof(Rect) || t == typeof(Quaternion) || typeof(Object).IsAssignableFrom(t);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var r) ? r : o;
			if (v is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			return v;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested).
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object wait;
		internal double until;
		internal int lastFrame;

		internal bool Ready
		{
			get
			{
				if (Engine.frame <= lastFrame) return false;
				// Seconds are counted as frames at 60 per second, so WaitForSeconds(0.5f) resumes
				// 30 frames later whatever the real time, unlike Unity, which waits on scaled game
				// time.
				if (wait is WaitForSeconds) return Engine.frame / 60.0 >= until - 1e-6;
				if (wait is Coroutine c) return c.done;
				return true;
			}
		}

		// Runs up to the next yield (or the end).
		internal void Step()
		{
			while (!done)
			{
				var e = stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception x) { Engine.Report(x); done = true; return; }
				if (done) return;
				if (!more) { stack.Pop(); if (stack.Count == 0) done = true; continue; }
				var y = e.Current;
				if (y is IEnumerator nested) { stack.Push(nested); continue; }
				wait = y;
				lastFrame = Engine.frame;
				if (y is WaitForSeconds w) until = Engine.frame / 60.0 + w.seconds;
				return;
			}
		}
	}
}
