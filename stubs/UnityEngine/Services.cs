// Stand-in for the Unity engine: Time, Input, Screen, Random, Debug, Application, Resources, notifications, audio, camera, particles, colliders, renderers and assets
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Time
	{
		const float Step = 1f / 60f;
		public static float deltaTime { get; private set; } = Step;
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		/// <summary>
		/// The step is a fixed 1/60 s times timeScale, unlike Unity, which measures real frame
		/// time.
		/// </summary>
		internal static void BeginFrame () { deltaTime = Step * timeScale; }
		/// <summary>
		/// realtimeSinceStartup grows by that fixed step, not by wall-clock time as in Unity.
		/// </summary>
		internal static void EndFrame () { time += deltaTime; realtimeSinceStartup += Step; frameCount++; }
		internal static void Reset () { deltaTime = Step; time = 0f; timeScale = 1f; realtimeSinceStartup = 0f; frameCount = 0; }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static bool down, wasDown;
		static Vector3 mouse;
		static Touch[] touchList = new Touch[0];
		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return touchList; } }
		public static void SetTouches (params Touch[] list) { touchList = list; }
		/// <summary>
		/// Only button 0 exists here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && down; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down && !wasDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !down && wasDown; }
		public static void SetMouse (bool isDown, Vector3 position) { down = isDown; mouse = position; }
		internal static void EndFrame () { wasDown = down; }
		internal static void Reset () { down = wasDown = false; mouse = Vector3.zero; touchList = new Touch[0]; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1136;
		public static int height { get; set; } = 640;
	}

	public static class Random
	{
		/// <summary>
		/// A fixed seed of 0 makes every run repeat; Unity seeds randomly at start.
		/// </summary>
		static System.Random rng = new System.Random(0);
		static int seedValue;
		public static int seed { get { return seedValue; } set { seedValue = value; rng = new System.Random(value); } }
		public static float Range (float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static int Range (int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static Vector3 insideUnitSphere
		{
			get {
				while (true) {
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine("ERROR: " + message); }
	}

	public class AsyncOperation
	{
		internal string sceneName;
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static void LoadLevel (string name) { Engine.LoadLevel(name, false); }
		public static void LoadLevelAdditive (string name) { Engine.LoadLevel(name, true); }
		public static AsyncOperation LoadLevelAdditiveAsync (string name) { return Engine.LoadLevelAsync(name); }
		/// <summary>
		/// This only logs; Unity opens the URL.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log("Opening URL " + url); }
	}

	public static class Resources
	{
		public static Object Load (string path) { return Engine.LoadResource(path); }
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
		public static int NameToLayer (string layerName) { return Array.IndexOf(names, layerName); }
	}

	public class LocalNotification
	{
		public static string defaultSoundName { get { return "default"; } }
		public DateTime fireDate { get; set; }
		public string alertBody { get; set; }
		public string soundName { get; set; }
		public int applicationIconBadgeNumber { get; set; }
	}

	public static class NotificationServices
	{
		static readonly List<LocalNotification> scheduled = new List<LocalNotification>();
		public static IReadOnlyList<LocalNotification> scheduledLocalNotifications { get { return scheduled; } }
		public static int localNotificationCount { get; private set; }
		/// <summary>
		/// This only records and logs; Unity hands the notification to the device.
		/// </summary>
		public static void ScheduleLocalNotification (LocalNotification notification)
		{
			scheduled.Add(notification);
			Debug.Log("Notification scheduled " + notification.fireDate.ToString("yyyy-MM-dd HH:mm") + " " + notification.alertBody);
		}
		public static void PresentLocalNotificationNow (LocalNotification notification)
		{
			localNotificationCount++;
			Debug.Log("Notification presented " + notification.alertBody);
		}
		public static void CancelAllLocalNotifications ()
		{
			scheduled.Clear();
			Debug.Log("Notifications cancelled");
		}
		public static void ClearLocalNotifications () { localNotificationCount = 0; }
		internal static void Reset () { scheduled.Clear(); localNotificationCount = 0; }
	}

	public class TextAsset : Object
	{
		public TextAsset (string text) { this.text = text; }
		public string text { get; set; } = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// This only logs the clip name; Unity plays the sound.
		/// </summary>
		public void Play ()
		{
			if (clip != null) Debug.Log("Playing " + clip.name);
		}
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { if (clip != null) Debug.Log("Playing " + clip.name); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		/// <summary>
		/// This does nothing; Unity removes the live particles.
		/// </summary>
		public void Clear () { }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		internal virtual void WorldBox (out Vector3 min, out Vector3 max)
		{
			Box(Vector3.zero, Vector3.one, out min, out max);
		}
		/// <summary>
		/// The box ignores rotation, but Unity's bounds enclose the rotated box.
		/// </summary>
		internal void Box (Vector3 center, Vector3 size, out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(center, s);
			Vector3 half = Vector3.Scale(size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override void WorldBox (out Vector3 min, out Vector3 max) { Box(center, size, out min, out max); }
	}

	public class Material : Object
	{
		public Material () { }
		public Material (Material source) { name = source.name; color = source.color; }
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		/// <summary>
		/// The getter returns the stored array, while Unity's returns a fresh array of per-renderer
		/// copies.
		/// </summary>
		public Material[] materials { get; set; } = new Material[0];
		internal override void OnCloned (Component source)
		{
			Material[] copy = new Material[materials.Length];
			for (int i = 0; i < copy.Length; i++) copy[i] = materials[i] == null ? null : new Material(materials[i]);
			materials = copy;
		}
	}
}
