// Stand-in for the Unity engine: Object, Component, Behaviour and MonoBehaviour
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }

		internal static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool (Object o) { return !IsNull(o); }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name + " (" + GetType().FullName + ")"; }

		internal Object CloneRaw () { return (Object)MemberwiseClone(); }

		public static Object Instantiate (Object original) { return Engine.Instantiate(original, false, Vector3.zero, Quaternion.identity); }
		public static void Destroy (Object obj) { Engine.Destroy(obj); }
		/// <summary>
		/// This stub marks the root of any hierarchy the object sits in. Unity applies this only to
		/// root objects, or to components on them, and warns otherwise.
		/// </summary>
		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (!IsNull(go)) go.transform.root.gameObject.keep = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			List<T> found = new List<T>();
			if (typeof(T).IsAssignableFrom(typeof(GameObject))) {
				foreach (GameObject g in Engine.objects)
					if (!g.destroyed && g.activeInHierarchy && g is T) found.Add(g as T);
			} else {
				foreach (Component c in Engine.components)
					if (!c.destroyed && c is T && c.gameObject.activeInHierarchy) found.Add(c as T);
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal virtual void OnCloned (Component source) { }

		public T GetComponent<T> () { return go.GetComponent<T>(); }
		public Component GetComponent (string type) { return go.GetComponent(type); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T>(); }

		public void SendMessage (string methodName) { go.SendMessage(methodName); }
		public void SendMessage (string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void BroadcastMessage (string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage (string methodName, object parameter) { go.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage (string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
		public void BroadcastMessage (string methodName, object parameter, SendMessageOptions options) { go.BroadcastMessage(methodName, parameter, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Setting this only stores the flag. Unity also calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
	}
}
