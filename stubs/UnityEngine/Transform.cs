// Stand-in for the Unity engine: Transform (hierarchy, local and world position, rotation, scale)
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		internal Transform par;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform () { }

		public Transform parent { get { return par; } set { SetParent(value); } }
		public void SetParent (Transform p)
		{
			if (ReferenceEquals(p, par)) return;
			for (Transform t = p; !ReferenceEquals(t, null); t = t.par)
				if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make a transform a child of itself"); return; }
			// Only world position and rotation are carried across the reparent here, and
			// localScale is left unchanged, whereas Unity's SetParent keeps world position by
			// default and also adjusts the local scale so that the world scale stays the same.
			Vector3 wp = position;
			Quaternion wr = rotation;
			if (!ReferenceEquals(par, null)) par.children.Remove(this);
			par = p;
			if (!ReferenceEquals(p, null)) p.children.Add(this);
			position = wp;
			rotation = wr;
			if (!gameObject.asset && gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
		}

		public Transform root { get { Transform t = this; while (!ReferenceEquals(t.par, null)) t = t.par; return t; } }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return ReferenceEquals(par, null) ? lp : par.TransformPoint(lp); }
			set { lp = ReferenceEquals(par, null) ? value : par.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return ReferenceEquals(par, null) ? lr : par.rotation * lr; }
			set { lr = ReferenceEquals(par, null) ? value : Quaternion.Inverse(par.rotation) * value; }
		}
		public Vector3 lossyScale { get { return ReferenceEquals(par, null) ? ls : Vector3.Scale(par.lossyScale, ls); } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 local = lp + lr * Vector3.Scale(ls, p);
			return ReferenceEquals(par, null) ? local : par.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = ReferenceEquals(par, null) ? p : par.InverseTransformPoint(p);
			q = Quaternion.Inverse(lr) * (q - lp);
			return new Vector3(Div(q.x, ls.x), Div(q.y, ls.y), Div(q.z, ls.z));
		}
		static float Div (float a, float b) { return b == 0f ? 0f : a / b; }
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }

		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		}
	}
}
