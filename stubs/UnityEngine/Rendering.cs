// Stand-in for the Unity engine's rendering and physics components (Renderer, SpriteRenderer, Material,
// Texture, Texture2D, Camera, Collider2D, BoxCollider2D, Animator), written from the callers in src/
// (not from the real engine). Nothing is drawn: the player's `screen` command shows their state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Material() { }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	// A renderer has one Material, made with it.
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public Material material = new Material();
		public Material[] materials { get { return new[] { material }; } set { material = value[0]; } }
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			var s = (Renderer)src;
			enabled = s.enabled; sortingLayerName = s.sortingLayerName; sortingOrder = s.sortingOrder;
			material.color = s.material.color; material.mainTexture = s.material.mainTexture;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			color = ((SpriteRenderer)src).color;
		}
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }

	// Orthographic: world = position + (pixel - half screen) * 2 * orthographicSize / Screen.height.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		float? _aspect;
		public float aspect { get { return _aspect ?? (float)Screen.width / Screen.height; } set { _aspect = value; } }

		// The first active camera in the scene.
		public static Camera main
		{
			get
			{
				foreach (var g in Engine.objects)
					if (g.live) foreach (var c in g.comps) if (c is Camera cam && !c.destroyed && cam.enabled) return cam;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float k = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			float k = Screen.height / (2 * orthographicSize);
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * k + Screen.width / 2f, (w.y - c.y) * k + Screen.height / 2f, w.z - c.z);
		}
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			var s = (Camera)src;
			orthographicSize = s.orthographicSize; _aspect = s._aspect;
		}
	}

	// Keeps its bool parameters; `screen` shows them.
	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { flags[name] = value; }
		public bool GetBool(string name) { return flags.TryGetValue(name, out var v) && v; }
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			base.CopyFrom(src, map);
			foreach (var kv in ((Animator)src).flags) flags[kv.Key] = kv.Value;
		}
	}
}
