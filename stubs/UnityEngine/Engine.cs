// Stand-in for the Unity engine: the host's Engine (frame loop, scenes, prefabs, resources, messages, cloning)
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string resourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool rethrowExceptions;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static int assetDepth, deferDepth;
		internal static bool inFrame;
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<KeyValuePair<string, bool>> loadQueue = new List<KeyValuePair<string, bool>>();
		static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<Object>> resources = new Dictionary<string, Func<Object>>();
		static readonly Dictionary<string, Object> resourceCache = new Dictionary<string, Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void RegisterScene (string name, Action build) { scenes[name] = build; }
		public static void RegisterResource (string path, Func<Object> build) { resources[path] = build; resourceCache.Remove(path); }

		public static GameObject Prefab (Func<GameObject> build)
		{
			assetDepth++;
			try { return build(); } finally { assetDepth--; }
		}

		public static void Frames (int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Frame ()
		{
			Time.BeginFrame();
			inFrame = true;
			try {
				AsyncOperation[] ops = asyncLoads.ToArray();
				asyncLoads.Clear();
				// A queued async load runs whole at the start of the next Frame, before any Start
				// or Update of that frame; Unity may spread an async load over several frames.
				foreach (AsyncOperation op in ops) { LoadNow(op.sceneName, true); op.isDone = true; }

				for (bool again = true; again; ) {
					again = false;
					foreach (Component c in components.ToArray()) {
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || mb.started || !mb.awoken || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
						mb.started = again = true;
						Call(mb, "Start");
					}
				}
				foreach (Component c in components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "Update");
				}
				Triggers();
			} finally {
				inFrame = false;
			}
			while (destroyQueue.Count > 0) {
				Object[] list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
			KeyValuePair<string, bool>[] loads = loadQueue.ToArray();
			loadQueue.Clear();
			foreach (KeyValuePair<string, bool> l in loads) LoadNow(l.Key, l.Value);
			Time.EndFrame();
			Input.EndFrame();
		}

		public static void Reset ()
		{
			inFrame = false;
			destroyQueue.Clear(); loadQueue.Clear(); asyncLoads.Clear(); pendingAwake.Clear();
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed && ReferenceEquals(g.transform.parent, null)) DestroyNow(g);
			objects.Clear(); components.Clear(); touching.Clear(); resourceCache.Clear();
			deferDepth = 0; assetDepth = 0;
			Time.Reset(); Input.Reset(); Random.seed = 0;
			NotificationServices.Reset();
		}

		public static void SendToAll (string message, object arg = null)
		{
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed) Send(g, message, arg, arg != null, SendMessageOptions.DontRequireReceiver, false);
		}

		// ---- lifecycle

		internal static void Added (Component c)
		{
			components.Add(c);
			if (!(c is MonoBehaviour)) { c.awoken = true; return; }
			if (deferDepth > 0) pendingAwake.Add(c);
			else if (c.gameObject.activeInHierarchy) Awaken(c);
		}

		static void Awaken (Component c)
		{
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static void AwakeTree (GameObject g)
		{
			List<Component> list = new List<Component>();
			CollectUnawoken(g, list);
			if (deferDepth > 0) { foreach (Component c in list) if (!pendingAwake.Contains(c)) pendingAwake.Add(c); return; }
			foreach (Component c in list) if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy) Awaken(c);
		}

		static void CollectUnawoken (GameObject g, List<Component> list)
		{
			if (!g.activeSelf) return;
			foreach (Component c in g.comps) if (!c.awoken) list.Add(c);
			foreach (Transform t in g.transform.children) CollectUnawoken(t.gameObject, list);
		}

		static void EndDefer ()
		{
			if (--deferDepth > 0) return;
			Component[] list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (Component c in list) if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy) Awaken(c);
		}

		// ---- destruction

		internal static void Destroy (Object o)
		{
			if (Object.IsNull(o)) return;
			// Only during a Frame is destruction queued to the frame's end; outside one the object
			// goes at once, whereas Unity always delays destruction until after the current Update
			// loop.
			if (inFrame) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }
			else DestroyNow(o);
		}

		internal static void DestroyNow (Object o)
		{
			if (Object.IsNull(o)) return;
			GameObject g = o as GameObject;
			if (g != null) {
				if (!ReferenceEquals(g.transform.parent, null)) g.transform.parent.children.Remove(g.transform);
				DestroyTree(g);
				return;
			}
			if (o is Transform) { Debug.LogError("Can't destroy Transform component."); return; }
			Component c = o as Component;
			if (c != null) { DestroyComponent(c); c.gameObject.comps.Remove(c); }
			else o.destroyed = true;
		}

		static void DestroyTree (GameObject g)
		{
			foreach (Component c in g.comps.ToArray()) DestroyComponent(c);
			foreach (Transform t in g.transform.children.ToArray()) DestroyTree(t.gameObject);
			g.destroyed = true;
			objects.Remove(g);
		}

		static void DestroyComponent (Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour && c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
			components.Remove(c);
		}

		// ---- scenes and resources

		internal static void LoadLevel (string name, bool additive)
		{
			// During a Frame the load waits for the end of that Frame, and outside one it runs at
			// once; Unity finishes a LoadLevel in the following frame.
			if (inFrame) loadQueue.Add(new KeyValuePair<string, bool>(name, additive));
			else LoadNow(name, additive);
		}

		internal static AsyncOperation LoadLevelAsync (string name)
		{
			AsyncOperation op = new AsyncOperation { sceneName = name };
			asyncLoads.Add(op);
			return op;
		}

		static void LoadNow (string name, bool additive)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (!additive)
				foreach (GameObject g in objects.ToArray())
					if (!g.destroyed && ReferenceEquals(g.transform.parent, null) && !g.keep) DestroyNow(g);
			deferDepth++;
			try { build(); } finally { EndDefer(); }
		}

		internal static Object LoadResource (string path)
		{
			Object cached;
			if (resourceCache.TryGetValue(path, out cached)) return cached;
			Func<Object> build;
			Object result = null;
			if (resources.TryGetValue(path, out build)) {
				assetDepth++;
				try { result = build(); } finally { assetDepth--; }
			} else {
				// Apart from registered builders, only text files load, tried as .json, .txt, then
				// the bare path, and they become TextAssets; Unity's Resources.Load returns any
				// asset type from the built project.
				foreach (string file in new[] { path + ".json", path + ".txt", path }) {
					string full = Path.Combine(resourcesPath, file);
					if (File.Exists(full)) {
						result = new TextAsset(File.ReadAllText(full)) { name = Path.GetFileName(path) };
						break;
					}
				}
			}
			if (result != null) resourceCache[path] = result;
			return result;
		}

		// ---- messages

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods (Type type, string name)
		{
			MethodInfo[] found;
			if (methodCache.TryGetValue((type, name), out found)) return found;
			MethodInfo none = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && none == null) none = m;
					if (n == 1 && one == null) one = m;
				}
			found = new[] { none, one };
			methodCache[(type, name)] = found;
			return found;
		}

		static bool Call (Component c, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			MethodInfo m = hasArg ? ms[1] ?? ms[0] : ms[0] ?? ms[1];
			if (m == null) return false;
			object[] args = null;
			if (m.GetParameters().Length == 1) {
				Type pt = m.GetParameters()[0].ParameterType;
				object a = hasArg ? arg : null;
				if (a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
				else if (a != null && !pt.IsInstanceOfType(a) && a is IConvertible && (pt.IsPrimitive || pt == typeof(string))) a = Convert.ChangeType(a, pt);
				args = new[] { a };
			}
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				if (rethrowExceptions) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				Debug.LogError(e.InnerException.ToString());
			}
			return true;
		}

		internal static void Send (GameObject g, string name, object arg, bool hasArg, SendMessageOptions options, bool broadcast)
		{
			bool found = Deliver(g, name, arg, hasArg, broadcast);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// Depth first, each object checked when reached, so a child a parent's receiver activates gets the message too.
		static bool Deliver (GameObject g, string name, object arg, bool hasArg, bool broadcast)
		{
			bool found = false;
			if (g.destroyed || !g.activeInHierarchy) return false;
			foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour>())
				if (!c.destroyed && Call(c, name, arg, hasArg)) found = true;
			if (broadcast)
				foreach (Transform child in g.transform.children.ToArray())
					if (Deliver(child.gameObject, name, arg, hasArg, true)) found = true;
			return found;
		}

		// ---- triggers

		static void Triggers ()
		{
			// Any two enabled colliders on different objects whose world boxes overlap count as
			// touching, with no Rigidbody needed and layers ignored, and only OnTriggerEnter is
			// sent. Unity needs a Rigidbody, honours the layer collision matrix, tests the real
			// shapes and also sends OnTriggerStay and OnTriggerExit.
			List<Collider> cols = new List<Collider>();
			foreach (Component c in components) {
				Collider col = c as Collider;
				if (col != null && col.enabled && !col.destroyed && col.gameObject.activeInHierarchy) cols.Add(col);
			}
			Vector3[] min = new Vector3[cols.Count], max = new Vector3[cols.Count];
			for (int i = 0; i < cols.Count; i++) cols[i].WorldBox(out min[i], out max[i]);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> enters = new List<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					if (ReferenceEquals(cols[i].gameObject, cols[j].gameObject)) continue;
					if (min[i].x > max[j].x || min[j].x > max[i].x || min[i].y > max[j].y || min[j].y > max[i].y || min[i].z > max[j].z || min[j].z > max[i].z) continue;
					(Collider, Collider) key = (cols[i], cols[j]);
					now.Add(key);
					if (!touching.Contains(key)) enters.Add(key);
				}
			touching = now;
			foreach ((Collider a, Collider b) in enters) {
				if (a.destroyed || b.destroyed) continue;
				Send(a.gameObject, "OnTriggerEnter", b, true, SendMessageOptions.DontRequireReceiver, false);
				if (!a.destroyed && !b.destroyed) Send(b.gameObject, "OnTriggerEnter", a, true, SendMessageOptions.DontRequireReceiver, false);
			}
		}

		// ---- Instantiate

		internal static Object Instantiate (Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null) {
				Object copy = original.CloneRaw();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			deferDepth++;
			try {
				root = CloneTree(src, null, map);
				root.name = src.name + "(Clone)";
				root.transform.lp = place ? position : src.transform.position;
				root.transform.lr = place ? rotation : src.transform.rotation;
				foreach (KeyValuePair<object, object> pair in map.ToArray()) {
					Component from = pair.Key as Component;
					if (from == null || from is Transform) continue;
					Component to = (Component)pair.Value;
					CopyFields(from, to, map);
					to.OnCloned(from);
				}
			} finally {
				EndDefer();
			}
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CloneTree (GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.SetActiveRaw(src.activeSelf);
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.lp = src.transform.lp; g.transform.lr = src.transform.lr; g.transform.ls = src.transform.ls;
			if (parent != null) { g.transform.par = parent; parent.children.Add(g.transform); }
			foreach (Component c in src.comps)
				if (!(c is Transform) && !c.destroyed) map[c] = g.AddComponent(c.GetType());
			foreach (Transform child in src.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields (Component from, Component to, Dictionary<object, object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			Assembly engine = typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				bool own = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsLiteral || f.IsInitOnly) continue;
					if (!own && (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsDefined(typeof(NonSerializedAttribute), false) || !Serializable(f.FieldType))) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
				}
			}
		}

		static bool Serializable (Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
			return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");
		}

		static object CopyValue (object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array) {
				Array a = (Array)v, copy = Array.CreateInstance(v.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return copy;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object o in (IList)v) list.Add(CopyValue(o, map, depth));
				return list;
			}
			// Inside a plain serializable object every field is copied, private ones too. A value
			// that can't be copied, or one nested deeper than seven levels, is shared with the
			// original. Unity copies only the serialized fields of such objects and never shares
			// them between the original and the clone.
			if (depth < 7 && Serializable(type)) {
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
				return copy;
			}
			return v;
		}
	}
}
