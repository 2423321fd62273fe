// Stand-in for the Unity engine (UnityEngine): the frame loop that calls the scripts, and the host calls
// (scenes, prefabs, frames, input) that example/ and the tests use. Written from the scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's part: scenes and prefabs by name, one frame at a time, the next frame's input.</summary>
	public static class Engine
	{
		static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly HashSet<Tuple<Rigidbody, Collider>> touching = new HashSet<Tuple<Rigidbody, Collider>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int outside, hold;
		static string nextScene;

		/// <summary>Exceptions thrown by scripts; like the engine, the frame logs them and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>How many scenes have loaded.</summary>
		public static int Loads;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void AddPrefab(string name, Func<GameObject> build) { prefabBuilders[name] = build; }

		/// <summary>Builds objects outside the scene: they get no calls, and Instantiate puts copies in.</summary>
		public static GameObject BuildPrefab(Func<GameObject> build)
		{
			outside++;
			try { return build(); } finally { outside--; }
		}

		internal static GameObject Prefab(string name)
		{
			if (prefabs.TryGetValue(name, out GameObject p)) return p;
			if (!prefabBuilders.TryGetValue(name, out Func<GameObject> b)) return null;
			p = BuildPrefab(b);
			p.name = name;
			return prefabs[name] = p;
		}

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the scene's builder runs.</summary>
		public static void LoadScene(string name)
		{
			int index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("no scene " + name);
			foreach (GameObject g in all.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.kept) Kill(g);
			Compact();
			Application.loadedLevel = index;
			Loads++;
			hold++;
			try { scenes[index].Value(); } finally { hold--; }
			foreach (GameObject g in all.ToArray()) if (g.transform.parent == null) Wake(g);
		}

		internal static void LoadLevel(string name) { nextScene = name; }
		internal static void LoadLevel(int index) { nextScene = scenes[index].Key; }

		public static void Hold(string key) { Input.held.Add(key.ToLowerInvariant()); }
		public static void Touch(Vector2 position, Vector2 delta) { Input.touches.Add(new Touch { position = position, deltaPosition = delta }); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }

		/// <summary>One frame of dt seconds (scaled by Time.timeScale), as the engine calls scripts.</summary>
		public static void Frame(float dt)
		{
			// smoothDeltaTime is just the scaled frame time in this stub; in Unity it is smoothed
			// over recent frames.
			Time.deltaTime = Time.smoothDeltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			StartPass();
			// This stub never calls FixedUpdate, whereas Unity calls it on its fixed time step
			// before Update.
			foreach (MonoBehaviour mb in Behaviours()) if (Ready(mb) && mb.started) Call(mb, "Update");
			// Collision messages come after Update here; Unity runs its physics step and sends
			// OnCollisionEnter before Update.
			Collisions();
			foreach (Tuple<MonoBehaviour, string, float> i in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (!i.Item1.destroyed) Call(i.Item1, i.Item2);
			}
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !Run(c.Step)) coroutines.Remove(c);
			foreach (MonoBehaviour mb in Behaviours()) if (Ready(mb) && mb.started) Call(mb, "LateUpdate");
			foreach (Camera cam in Live<Camera>().ToList())
			{
				if (!cam.enabled) continue;
				foreach (MonoBehaviour mb in cam.gameObject.components.OfType<MonoBehaviour>().ToList()) if (Ready(mb)) Call(mb, "OnPreRender");
				foreach (MonoBehaviour mb in cam.gameObject.components.OfType<MonoBehaviour>().ToList()) if (Ready(mb)) Call(mb, "OnPostRender");
			}
			foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(d);
				Kill(d.Key);
			}
			Compact();
			Input.held.Clear(); Input.touches.Clear(); Input.axes.Clear();
			if (nextScene != null) { string s = nextScene; nextScene = null; LoadScene(s); }
		}

		static void StartPass()
		{
			while (true)
			{
				List<MonoBehaviour> fresh = Behaviours().Where(mb => Ready(mb) && !mb.started).ToList();
				if (fresh.Count == 0) return;
				foreach (MonoBehaviour mb in fresh)
					if (Ready(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			}
		}

		static bool Ready(MonoBehaviour mb) { return mb.enabled && !mb.destroyed && mb.awoken && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			return Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static void Register(GameObject g)
		{
			g.inScene = outside == 0;
			if (g.inScene) all.Add(g);
		}

		/// <summary>Live objects in the scene, active in the hierarchy, in the order they were made.</summary>
		internal static IEnumerable<GameObject> Objects()
		{
			return all.Where(g => !g.destroyed && g.activeInHierarchy).ToList();
		}

		internal static IEnumerable<T> Live<T>()
		{
			foreach (GameObject g in Objects())
				foreach (Component c in g.components.ToArray())
					if (c is T t && !c.destroyed) yield return t;
		}

		static List<Collider> Colliders() { return Live<Collider>().Where(c => c.enabled).ToList(); }

		/// <summary>Awake on the scripts of an active object and its children, once each.</summary>
		internal static void Wake(GameObject go)
		{
			if (hold > 0 || !go.inScene || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			foreach (Transform t in go.transform.children.ToArray()) Wake(t.gameObject);
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float t) { invokes.Add(Tuple.Create(mb, name, Time.time + t)); }
		internal static bool IsInvoking(MonoBehaviour mb, string name) { return invokes.Exists(i => i.Item1 == mb && i.Item2 == name); }
		internal static void AddCoroutine(Coroutine c) { coroutines.Add(c); }
		internal static void QueueDestroy(Object o, float t) { doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		static void Kill(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				g.transform.SetParentRaw(null);
				Bury(g);
			}
			else if (o is Component c && !(o is Transform))
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				// Only OnDestroy is sent here; Unity calls OnDisable on an enabled script before
				// its OnDestroy.
				if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
			}
		}

		static void Bury(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components.ToArray())
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
			}
			foreach (Transform t in g.transform.children.ToArray()) Bury(t.gameObject);
		}

		static void Compact()
		{
			all.RemoveAll(g => g.destroyed);
			invokes.RemoveAll(i => i.Item1.destroyed);
		}

		/// <summary>Calls a script's method by name, private or public, as the engine does.</summary>
		public static bool Call(MonoBehaviour mb, string name, params object[] args)
		{
			Type type = mb.GetType();
			string key = type.FullName + "." + name + "/" + args.Length;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return false;
			Run(() => { m.Invoke(mb, args.Select((a, i) => a is IConvertible && !(a is string) ? Convert.ChangeType(a, m.GetParameters()[i].ParameterType) : a).ToArray()); return true; });
			return true;
		}

		static bool Run(Func<bool> f)
		{
			try { return f(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors.Add(e);
				string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
				Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + at);
				return false;
			}
		}

		/// <summary>Copies a whole hierarchy, fields pointing inside it pointing at the copy.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy;
			hold++;
			try
			{
				copy = Copy(src, null, map);
				copy.name = src.name + "(Clone)";
				copy.transform.lp = position ?? src.transform.position;
				copy.transform.lr = rotation ?? src.transform.rotation;
				foreach (KeyValuePair<object, object> p in map.ToList())
					if (p.Key is Component c && !(c is Transform)) CopyFields(c, (Component)p.Value, map);
			}
			finally { hold--; }
			Wake(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<object, object> map)
		{
			GameObject c = new GameObject(g.name) { tag = g.tag, self = g.self };
			map[g] = c;
			map[g.transform] = c.transform;
			c.transform.lp = g.transform.lp; c.transform.lr = g.transform.lr; c.transform.ls = g.transform.ls;
			c.transform.SetParentRaw(parent);
			foreach (Component k in g.components)
			{
				if (k is Transform || k.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(k.GetType(), true);
				n.gameObject = c;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (Transform t in g.transform.children.ToArray()) Copy(t.gameObject, c.transform, map);
			return c;
		}

		/// <summary>Engine components copy every field; scripts copy their public and [SerializeField] ones.</summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly && !engine) continue;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
					f.SetValue(to, Map(f.GetValue(from), map));
				}
			}
		}

		static object Map(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			if (v is Object) return map.TryGetValue(v, out object m) ? m : v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Map(a.GetValue(i), map), i);
				return n;
			}
			// Dictionaries are copied into the clone here, while Unity's serializer does not
			// serialize dictionary fields, so a Unity copy does not get the original's entries.
			if (v is IDictionary d)
			{
				IDictionary n = (IDictionary)Activator.CreateInstance(v.GetType());
				foreach (DictionaryEntry e in d) n[e.Key] = Map(e.Value, map);
				return n;
			}
			if (v is IList l)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Map(e, map));
				return n;
			}
			// Any other reference, such as an instance of a plain [Serializable] class, is shared
			// by the original and the copy; Unity's Instantiate gives the copy its own copy of
			// such a field.
			return v;
		}

		/// <summary>Rigidbodies get OnCollisionEnter, with the other object, as their collider starts to overlap another.</summary>
		static void Collisions()
		{
			List<Collider> colliders = Colliders();
			foreach (Rigidbody rb in Live<Rigidbody>().ToList())
			{
				List<Collider> own = colliders.Where(c => c.gameObject == rb.gameObject).ToList();
				foreach (Collider other in colliders)
				{
					if (Within(other.transform, rb.transform)) continue;
					Tuple<Rigidbody, Collider> key = Tuple.Create(rb, other);
					bool hit = own.Any(c => c.Overlaps(other));
					if (!hit) { touching.Remove(key); continue; }
					if (!touching.Add(key)) continue;
					foreach (MonoBehaviour mb in rb.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (Ready(mb)) Call(mb, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
					foreach (MonoBehaviour mb in other.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (Ready(mb)) Call(mb, "OnCollisionEnter", new Collision { gameObject = rb.gameObject });
				}
			}
			touching.RemoveWhere(k => k.Item1.destroyed || k.Item2.destroyed);
		}

		static bool Within(Transform t, Transform root)
		{
			for (; t != null; t = t.parent) if (t == root) return true;
			return false;
		}

		internal static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				float t = c.Enter(ray);
				if (t >= 0 && t < best) { best = t; hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * t }; }
			}
			return best < float.MaxValue;
		}
	}
}
