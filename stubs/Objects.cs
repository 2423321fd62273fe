// Stand-in for the Unity engine's objects (UnityEngine): objects, components, transforms and scripts,
// written from the scripts' calls, not the engine's code. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		/// <summary>A destroyed object tests false and compares equal to null.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }

		/// <summary>Removed at the end of the frame, or t seconds later.</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.QueueDestroy(obj, t); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (T o in Engine.Live<T>()) return o;
			return null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return new List<T>(Engine.Live<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, inScene, kept;
		public string tag = "Untagged";
		public Transform transform { get; internal set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			self = value;
			if (!was && activeInHierarchy) Engine.Wake(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) found.Add(t);
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Wake(this);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.Objects()) if (g.name == name) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.Objects()) if (g.tag == tag) return g;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// In this stub enabled is a plain field, so switching it calls no OnEnable or OnDisable.
		/// This is unlike Unity, whose enabled property calls them when the value changes.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls the method of that name, private ones too, seconds later.</summary>
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		/// <summary>Runs to its first yield now, then on once a frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			if (c.Step()) Engine.AddCoroutine(c);
			return c;
		}
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		/// <summary>Advances to the next frame's wait; a yielded IEnumerator runs to its end first. False when done.</summary>
		internal bool Step()
		{
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { stack.Push(inner); continue; }
				return true;
			}
			return false;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Vector3 ls = Vector3.one;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform root { get { return up == null ? this : up.root; } }

		/// <summary>Setting it keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position; Quaternion r = rotation; Vector3 s = lossyScale;
				SetParentRaw(value);
				Vector3 ps = up == null ? Vector3.one : up.lossyScale;
				ls = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
				rotation = r;
				position = p;
			}
		}
		internal void SetParentRaw(Transform value)
		{
			if (up != null) up.children.Remove(this);
			up = value;
			if (up != null) up.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 lossyScale { get { return up == null ? ls : Vector3.Scale(up.lossyScale, ls); } }

		public Vector3 position
		{
			get { return up == null ? lp : up.position + up.rotation * Vector3.Scale(up.lossyScale, lp); }
			set
			{
				if (up == null) { lp = value; return; }
				Vector3 d = Quaternion.Inverse(up.rotation) * (value - up.position), s = up.lossyScale;
				lp = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return up == null ? lr : up.rotation * lr; }
			set { lr = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) lr = lr * q;
			else rotation = q * rotation;
		}
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}
	}

	/// <summary>Every object's transform; anchoredPosition is the local x and y.</summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get { return new Vector2(lp.x, lp.y); } set { lp = new Vector3(value.x, value.y, lp.z); } }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>The text of name.xml or name.txt in the Resources folder, else the prefab registered
		/// under that name, else a blank placeholder of that name (missing art).</summary>
		public static Object Load(string name)
		{
			if (loaded.TryGetValue(name, out Object o)) return o;
			foreach (string ext in new[] { ".xml", ".txt" })
			{
				string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", name + ext);
				if (System.IO.File.Exists(file)) o = new TextAsset { name = name, text = System.IO.File.ReadAllText(file) };
				if (o != null) break;
			}
			// A name with no file and no prefab never gives null in this stub. This is unlike
			// Unity's Resources.Load, which returns null for a missing asset.
			if (o == null) o = Engine.Prefab(name) ?? Engine.BuildPrefab(() => new GameObject(name));
			loaded[name] = o;
			return o;
		}
		public static T Load<T>(string name) where T : Object { return Load(name) as T; }
	}
}
