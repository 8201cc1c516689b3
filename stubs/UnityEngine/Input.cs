// Stand-in for the Unity engine: Input, Event, Time and Screen. These hold state that the player
// sets (mouse, buttons, axes, keys, touches, the frame's key event); Engine.Frame advances time
// and ends the one-frame values (button down/up, axes, key event).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		RightShift = 303, LeftShift = 304,
	}

	public static class Input
	{
		internal static readonly bool[] held = new bool[3], wasHeld = new bool[3];
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch[] touchList = new Touch[0];

		/// <summary>Pixels, y up from the bottom of the screen.</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && held[button]; }
		public static bool GetMouseButtonDown(int button) { return GetMouseButton(button) && !wasHeld[button]; }
		public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && !held[button] && wasHeld[button]; }
		/// <summary>Stand-in: the player presses (true) or releases a mouse button.</summary>
		public static void SetMouseButton(int button, bool down) { held[button] = down; }

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		/// <summary>Stand-in: an axis value for the next frame ("Mouse X", "Mouse Y", "Mouse ScrollWheel", "Fire1"..).</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		/// <summary>Key names as Unity's: "x", "5", "escape", "left shift", ...</summary>
		public static bool GetKey(string name) { return keys.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(KeyName(key)); }
		/// <summary>Stand-in: the player holds (true) or releases a key.</summary>
		public static void SetKey(string name, bool down)
		{
			if (down) keys.Add(name.ToLowerInvariant()); else keys.Remove(name.ToLowerInvariant());
		}

		public static string KeyName(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.LeftShift: return "left shift";
				case KeyCode.RightShift: return "right shift";
			}
			int k = (int)key;
			if ((k >= 'a' && k <= 'z') || (k >= '0' && k <= '9')) return ((char)k).ToString();
			return key.ToString().ToLowerInvariant();
		}

		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		/// <summary>Stand-in: the touches of the next frames (at most 10).</summary>
		public static void SetTouches(params Touch[] list)
		{
			touchList = list == null ? new Touch[0] : (list.Length > 10 ? new List<Touch>(list).GetRange(0, 10).ToArray() : list);
		}

		internal static void Reset()
		{
			for (int i = 0; i < 3; i++) held[i] = wasHeld[i] = false;
			keys.Clear(); axes.Clear();
			touchList = new Touch[0];
			mousePosition = Vector3.zero;
		}

		/// <summary>End of a frame: down/up become plain held states; axes go back to 0.</summary>
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) wasHeld[i] = held[i];
			axes.Clear();
		}
	}

	public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8 }

	/// <summary>The GUI event of the frame: Event.current is a key event for one frame when the
	/// player sends a key, otherwise a repaint.</summary>
	public class Event
	{
		static Event currentEvent = new Event();
		public EventType type = EventType.Repaint;
		public char character;
		public KeyCode keyCode;
		public bool isKey { get { return type == EventType.KeyDown || type == EventType.KeyUp; } }
		public static Event current { get { return currentEvent; } set { currentEvent = value ?? new Event(); } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
		public static bool fullScreen { get; set; }
	}
}
