// Stand-in for the Unity engine's GameObject, written from the callers in src/ (not from the real engine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal readonly long id;
		internal bool isPrefab;
		Transform _t;

		public GameObject() : this("New Game Object") { }
		// A new scene root (or, once parented under a prefab, part of that prefab).
		public GameObject(string name)
		{
			this.name = name;
			id = ++Engine.lastId;
			_t = new Transform();
			_t.go = this;
			comps.Add(_t);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return _t; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && ((object)_t.p == null || _t.p.go.activeInHierarchy); } }
		internal GameObject root { get { var t = _t; while ((object)t.p != null) t = t.p; return t.go; } }
		// In the scene: not destroyed and not part of a prefab (asset).
		internal bool inScene { get { return !destroyed && !root.isPrefab; } }
		internal bool live { get { return inScene && activeInHierarchy; } }

		public void SetActive(bool value)
		{
			if (activeSelf != value) Engine.ChangeActive(this, () => activeSelf = value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			if (live) Engine.Enable(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (var c in comps) if (c is T t && !c.destroyed) return t;
			return null;
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		// Matches the class or any of its base classes by name.
		public Component GetComponent(string type)
		{
			foreach (var c in comps)
				for (var t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type && !c.destroyed) return c;
			return null;
		}
		// Unity's default: components of active objects only (includeInactive adds the others).
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (var g in Engine.Subtree(this))
				if (includeInactive || g.activeInHierarchy)
					foreach (var c in g.comps) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (var c in comps.ToArray())
				if (!c.destroyed && Engine.Call(c, methodName, value, value != null)) any = true;
			// With RequireReceiver and no component taking the call, the stub only writes this
			// line to Player.Out, where Unity logs it as an error.
			if (!any && options == SendMessageOptions.RequireReceiver)
				Player.Out.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}
}
