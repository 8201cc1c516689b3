// Stand-in for the Unity engine: the immediate-mode GUI. Nothing is drawn; every control of a
// frame is recorded (Engine.Controls) so the player can print the screen and click by text.
// A pending click (Engine.Click) is taken by the first enabled Button or Toggle whose rect holds
// it (and, when the click names a text, whose text is that one: where windows overlap, the named
// control gets it); typed text (Engine.Type) goes to the first TextField drawn after the label.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIContent
	{
		public string text = string.Empty;
		public Texture image;
		public GUIContent() { }
		public GUIContent(string text) { this.text = text ?? string.Empty; }
		public GUIContent(Texture image) { this.image = image; }
		public GUIContent(string text, Texture image) { this.text = text ?? string.Empty; this.image = image; }
	}

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	/// <summary>
	/// Only a few of Unity's GUIStyle fields are kept here, and no control in this stub reads any
	/// of them.
	/// </summary>
	[Serializable]
	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}

	/// <summary>Stand-in only: one control drawn in a frame. Rect is absolute (window offset
	/// applied); Text is the text, or a texture's name when IsImage.</summary>
	public sealed class GUIControl
	{
		public string Kind;		// "button", "toggle", "label", "box", "field", "window"
		public string Text;
		public bool IsImage;
		public Rect Rect;
		public bool Enabled;
		public bool On;			// a toggle's state as drawn
		public int Depth;		// windows around it
		public bool Clickable { get { return Kind == "button" || Kind == "toggle"; } }
		public override string ToString() { return Kind + " " + Text + " " + Rect; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static bool enabled { get; set; } = true;

		internal static List<GUIControl> drawn = new List<GUIControl>();
		internal static Vector2? click;
		internal static string clickText;
		internal static string typeLabel, typeText;
		internal static bool typeArmed;
		static Vector2 offset;
		static int nesting;

		internal static void BeginFrame()
		{
			drawn = new List<GUIControl>();
			offset = Vector2.zero;
			nesting = 0;
		}
		internal static void EndFrame()
		{
			click = null;
			clickText = null;
			typeLabel = typeText = null;
			typeArmed = false;
		}
		internal static void Reset()
		{
			BeginFrame();
			EndFrame();
			enabled = true;
		}

		static Rect Abs(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

		static GUIControl Record(string kind, Rect abs, GUIContent content)
		{
			GUIControl c = new GUIControl { Kind = kind, Rect = abs, Enabled = enabled, Depth = nesting, Text = string.Empty };
			if (content != null)
			{
				if (!string.IsNullOrEmpty(content.text)) c.Text = content.text;
				else if (content.image != null) { c.Text = content.image.name; c.IsImage = true; }
			}
			drawn.Add(c);
			return c;
		}

		static bool Clicked(GUIControl c)
		{
			if (click.HasValue && enabled && c.Rect.Contains(click.Value) && (clickText == null || clickText == c.Text))
			{
				click = null;
				return true;
			}
			return false;
		}

		static GUIContent C(string text) { return new GUIContent(text); }
		static GUIContent C(Texture image) { return new GUIContent(image); }

		public static bool Button(Rect position, string text) { return Button(position, C(text), null); }
		public static bool Button(Rect position, Texture image) { return Button(position, C(image), null); }
		public static bool Button(Rect position, GUIContent content) { return Button(position, content, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, C(text), style); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, C(image), style); }
		/// <summary>
		/// The style argument is ignored in every control of this stub, unlike Unity, where it
		/// decides how the control looks and where its content sits. Here a button is only
		/// recorded, and it returns true when the pending click falls inside its rect.
		/// </summary>
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return Clicked(Record("button", Abs(position), content));
		}

		public static bool Toggle(Rect position, bool value, string text) { return Toggle(position, value, C(text), null); }
		public static bool Toggle(Rect position, bool value, Texture image) { return Toggle(position, value, C(image), null); }
		public static bool Toggle(Rect position, bool value, GUIContent content) { return Toggle(position, value, content, null); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Toggle(position, value, C(text), style); }
		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
		{
			GUIControl c = Record("toggle", Abs(position), content);
			if (Clicked(c)) value = !value;
			c.On = value;
			return value;
		}

		public static void Label(Rect position, string text) { Label(position, C(text), null); }
		public static void Label(Rect position, Texture image) { Label(position, C(image), null); }
		public static void Label(Rect position, GUIContent content) { Label(position, content, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, C(text), style); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, C(image), style); }
		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			GUIControl c = Record("label", Abs(position), content);
			if (typeLabel != null && !c.IsImage && c.Text == typeLabel)
				typeArmed = true;
		}

		public static void Box(Rect position, string text) { Box(position, C(text), null); }
		public static void Box(Rect position, Texture image) { Box(position, C(image), null); }
		public static void Box(Rect position, GUIContent content) { Box(position, content, null); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, C(text), style); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Box(position, C(image), style); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { Record("box", Abs(position), content); }

		public static string TextField(Rect position, string text) { return TextField(position, text, -1, null); }
		public static string TextField(Rect position, string text, int maxLength) { return TextField(position, text, maxLength, null); }
		public static string TextField(Rect position, string text, GUIStyle style) { return TextField(position, text, -1, style); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			string result = text ?? string.Empty;
			if (typeArmed && enabled)
			{
				result = typeText;
				typeArmed = false;
				typeLabel = typeText = null;
			}
			if (maxLength >= 0 && result.Length > maxLength)
				result = result.Substring(0, maxLength);
			Record("field", Abs(position), C(result));
			return result;
		}

		/// <summary>Calls func at once; positions inside it are relative to clientRect.</summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return Window(id, clientRect, func, C(text)); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content)
		{
			Record("window", clientRect, content);
			Vector2 savedOffset = offset;
			bool savedEnabled = enabled;
			offset = new Vector2(clientRect.x, clientRect.y);
			nesting++;
			try
			{
				func(id);
			}
			finally
			{
				nesting--;
				offset = savedOffset;
				enabled = savedEnabled;
			}
			// The rect always comes back unchanged here. In Unity the returned rect is where the
			// window now is, and that can differ from clientRect after the window has been
			// dragged.
			return clientRect;
		}
	}
}
