// Stand-in for the Unity engine: GameObject (components, activation, lookup, messages)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal readonly bool asset;
		internal bool keep;
		bool active = true;
		readonly Transform tr;

		public GameObject () : this("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			asset = Engine.assetDepth > 0;
			if (!asset) Engine.objects.Add(this);
			tr = (Transform)AddComponent(typeof(Transform));
		}

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (ReferenceEquals(tr.parent, null) || tr.parent.gameObject.activeInHierarchy); }
		}
		internal void SetActiveRaw (bool value) { active = value; }

		public void SetActive (bool value)
		{
			if (active == value) return;
			if (!value && !asset && activeInHierarchy) Engine.Send(this, "OnDisable", null, false, SendMessageOptions.DontRequireReceiver, true);
			active = value;
			if (value && !asset) Engine.AwakeTree(this);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			if (!asset) Engine.Added(c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in comps) if (!c.destroyed && c is T) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent (string type)
		{
			foreach (Component c in comps) if (!c.destroyed && (c.GetType().Name == type || c.GetType().FullName == type)) return c;
			return null;
		}
		public T[] GetComponents<T> ()
		{
			List<T> list = new List<T>();
			foreach (Component c in comps) if (!c.destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}
		public T GetComponentInChildren<T> ()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}
		static void Collect<T> (GameObject g, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			foreach (Component c in g.comps) if (!c.destroyed && c is T) list.Add((T)(object)c);
			foreach (Transform child in g.tr.children.ToArray()) Collect(child.gameObject, list, includeInactive);
		}

		public void SendMessage (string methodName) { Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage (string methodName, object value) { Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage (string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, false, options, false); }
		public void BroadcastMessage (string methodName) { Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver, true); }
		public void BroadcastMessage (string methodName, object parameter) { Engine.Send(this, methodName, parameter, true, SendMessageOptions.RequireReceiver, true); }
		public void BroadcastMessage (string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, false, options, true); }
		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options) { Engine.Send(this, methodName, parameter, true, options, true); }

		public static GameObject Find (string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.objects.ToArray())
				if (!g.destroyed && g.activeInHierarchy && OnPath(g.transform, path, path.Length - 1)) return g;
			return null;
		}
		static bool OnPath (Transform t, string[] path, int i)
		{
			return t != null && t.name == path[i] && (i == 0 || OnPath(t.parent, path, i - 1));
		}
		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		/// <summary>
		/// Unity throws for a tag that is not defined in the project, but this stub accepts any
		/// string and returns an empty array when no object carries it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in Engine.objects.ToArray())
				if (!g.destroyed && g.tag == tag && g.activeInHierarchy) list.Add(g);
			return list.ToArray();
		}
	}
}
