// Stand-in for small Unity types (UnityEngine): Screen, SleepTimeout, Random, Physics/Ray/RaycastHit (nothing is hit,
// since nothing is drawn; trigger contacts, below), SystemInfo, Profiler, ThreadPriority, SendMessageOptions, Space, GUI,
// AndroidJavaClass/Object.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool lockCursor { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static int seed { set { rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Transform transform { get { return collider?.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = default(RaycastHit); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { hitInfo = default(RaycastHit); return false; }

		// Trigger contacts, the physics step of each frame: two enabled trigger box colliders of active objects whose boxes
		// overlap on the screen's plane (x, y; no rigidbody asked, nothing else collides) send both objects OnTriggerEnter,
		// then OnTriggerStay while they overlap and OnTriggerExit when they part.
		internal static readonly HashSet<Collider> triggers = new HashSet<Collider>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void StepTriggers()
		{
			triggers.RemoveWhere(c => c.destroyed);
			BoxCollider[] boxes = triggers.OfType<BoxCollider>().Where(b => b.enabled && b.isTrigger && b.gameObject.activeInHierarchy).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (Overlap(boxes[i], boxes[j])) now.Add((boxes[i], boxes[j]));
			foreach (var p in now) Contact(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching) if (!now.Contains(p)) Contact(p, "OnTriggerExit");
			touching = now;
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 ca = a.transform.TransformPoint(a.center), cb = b.transform.TransformPoint(b.center);
			Vector3 sa = Vector3.Scale(a.size, a.transform.lossyScale), sb = Vector3.Scale(b.size, b.transform.lossyScale);
			return Mathf.Abs(ca.x - cb.x) * 2 < Mathf.Abs(sa.x) + Mathf.Abs(sb.x) && Mathf.Abs(ca.y - cb.y) * 2 < Mathf.Abs(sa.y) + Mathf.Abs(sb.y);
		}

		static void Contact((Collider, Collider) p, string message)
		{
			if (p.Item1) p.Item1.gameObject.SendMessage(message, p.Item2, SendMessageOptions.DontRequireReceiver);
			if (p.Item2) p.Item2.gameObject.SendMessage(message, p.Item1, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1048576); } }
	}

	public static class Profiler
	{
		public static uint usedHeapSize { get { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); } }
	}

	// Immediate-mode GUI: nothing is drawn, so buttons are never pressed and text fields keep their text.
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static string TextField(Rect position, string text) { return text; }
		public static bool Button(Rect position, string text) { return false; }
	}

	// Android's Java bridge: there is no Java VM here. The activity (UnityPlayer.currentActivity) is the SDK stand-in
	// (AndroidSdk); other calls do nothing and return defaults.
	public class AndroidJavaObject : IDisposable
	{
		readonly string javaName;
		public AndroidJavaObject(string className, params object[] args) { javaName = className; }
		public void Call(string methodName, params object[] args) { if (javaName == "currentActivity") AndroidSdk.Call(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName)
		{
			return fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
