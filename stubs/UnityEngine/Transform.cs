// Stand-in for the Unity engine's Transform (2D: rotation about z only), written from the callers in src/
// (not from the real engine). World position = parent position + parent z rotation applied to
// (parent lossy scale * local position).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one, le;
		internal Transform p;
		internal readonly List<Transform> kids = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return Norm(le); } set { le = value; } }

		float worldZ { get { return le.z + ((object)p == null ? 0 : p.worldZ); } }
		Vector3 lossy { get { return (object)p == null ? ls : Scale(p.lossy, ls); } }

		public Vector3 position
		{
			get { return (object)p == null ? lp : p.position + Rotate(Scale(p.lossy, lp), p.worldZ); }
			set
			{
				if ((object)p == null) { lp = value; return; }
				Vector3 d = Rotate(value - p.position, -p.worldZ), s = p.lossy;
				lp = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}

		// x and y stay local; z is the sum of the chain.
		public Vector3 eulerAngles
		{
			get { return Norm(new Vector3(le.x, le.y, worldZ)); }
			set { le = new Vector3(value.x, value.y, value.z - ((object)p == null ? 0 : p.worldZ)); }
		}

		// Setting keeps the world position and z rotation; null makes it a root.
		public Transform parent
		{
			get { return p; }
			set
			{
				if (ReferenceEquals(p, value)) return;
				Engine.ChangeActive(go, () =>
				{
					Vector3 wp = position;
					float wz = worldZ;
					if ((object)p != null) p.kids.Remove(this);
					p = value;
					if ((object)p != null) p.kids.Add(this);
					position = wp;
					le.z = wz - ((object)p == null ? 0 : p.worldZ);
				});
			}
		}

		public int childCount { get { return kids.Count; } }
		public Transform GetChild(int index) { return kids[index]; }
		// A direct child by name, or a path "a/b".
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (var part in name.Split('/'))
			{
				t = t.kids.Find(k => k.go.name == part);
				if ((object)t == null) return null;
			}
			return t;
		}
		public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
		{
			var s = (Transform)src;
			lp = s.lp; ls = s.ls; le = s.le;
		}

		static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		static Vector3 Rotate(Vector3 v, float deg)
		{
			if (deg == 0) return v;
			double r = deg * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
		static float N(float a) { a %= 360; return a < 0 ? a + 360 : a; }
		static Vector3 Norm(Vector3 v) { return new Vector3(N(v.x), N(v.y), N(v.z)); }
	}
}
