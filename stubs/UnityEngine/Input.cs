// Stand-in for Unity's Input, Touch, TouchPhase and KeyCode (UnityEngine): a settable input state that defaults
// to nothing pressed; the player sets mouse, keys and touches.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Nothing in this stub updates the input state: callers fill the sets, axes and touches, and
	/// Reset clears them, whereas Unity reads the devices every frame. GetAxis gives 0 for an
	/// unknown axis, where Unity throws.
	/// </summary>
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, LeftControl = 306, Mouse0 = 323 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static readonly HashSet<int> mouseButtons = new HashSet<int>();
		public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
		public static readonly HashSet<int> mouseButtonsUp = new HashSet<int>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return mouseButtons.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouseButtonsUp.Contains(button); }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		public static bool anyKey { get { return keys.Count > 0 || mouseButtons.Count > 0; } }

		public static void Reset()
		{
			mousePosition = Vector3.zero;
			mouseButtons.Clear(); mouseButtonsDown.Clear(); mouseButtonsUp.Clear();
			keys.Clear(); keysDown.Clear(); keysUp.Clear();
			axes.Clear(); touches.Clear();
		}
	}
}
