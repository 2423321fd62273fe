// Stand-in for the Unity engine's services (UnityEngine): time, screen, application, input, logging,
// saved prefs, physics, cameras, animation and sound, written from the scripts' calls, not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		/// <summary>Scales each frame's step.</summary>
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi = 96;
		public static int sleepTimeout;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>A player that is neither the editor nor Android, unless the host says otherwise.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Quit"); Engine.QuitRequested = true; }
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
	}

	public enum KeyCode { A, D, P, S, W, UpArrow, DownArrow, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	/// <summary>Held keys, buttons and touches for one frame, fed by the host.</summary>
	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return GetKey(key); }
		public static bool GetButtonDown(string name) { return GetKey(name); }
		public static bool GetMouseButton(int button) { return GetKey("Mouse" + button); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>The nearest hit among active colliders.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Engine.Raycast(ray, out hit); }
	}

	/// <summary>A box of the given size around its transform's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;
		Vector3 Min { get { return transform.position - size / 2; } }
		Vector3 Max { get { return transform.position + size / 2; } }

		internal bool Overlaps(Collider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}

		/// <summary>How far along the ray it enters the box, or -1.</summary>
		internal float Enter(Ray r)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, dir = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { Min.x, Min.y, Min.z }, hi = { Max.x, Max.y, Max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
				float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class CapsuleCollider : Collider { }

	public class Rigidbody : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public RenderTexture targetTexture;

		/// <summary>The ray from the camera through that screen point.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
			float x = (2 * p.x / Screen.width - 1) * t * Screen.width / Screen.height, y = (2 * p.y / Screen.height - 1) * t;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	/// <summary>A clip of an animator state: art that the prefab gives.</summary>
	public class AnimationClip : Object { public float length; }

	public struct AnimatorClipInfo { public AnimationClip clip; }

	public class Animator : Behaviour
	{
		/// <summary>The state last played or faded to.</summary>
		public string state = "";
		/// <summary>The clips of its states, each named after its state.</summary>
		public List<AnimationClip> clips = new List<AnimationClip>();
		public bool playing = true;
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public void CrossFade(string stateName, float duration) { Play(stateName); }
		public void Play(string stateName) { state = stateName; playing = true; }
		public void StopPlayback() { playing = false; }
		/// <summary>The current state's clip, or none where it has no clip.</summary>
		public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer) { return clips.FindAll(c => c.name == state).ConvertAll(c => new AnimatorClipInfo { clip = c }).ToArray(); }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class RenderTexture : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;
		/// <summary>The clips asked for with PlayOneShot, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public static class GL
	{
		public static bool revertBackfacing;
		public static void SetRevertBackfacing(bool revert) { revertBackfacing = revert; }
	}
}
