// Stands in for Unity (UnityEngine): the immediate GUI, kept as a list of what was drawn this frame, and the input the host sets.
// Not Unity; only what the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, MiddleCenter }
	public enum ScaleMode { StretchToFill }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize = 16;
		public TextAnchor alignment;
		public float fixedWidth, fixedHeight;
		/// <summary>
		/// A rough size from text length and font size; Unity measures the text with the style's
		/// font.
		/// </summary>
		public Vector2 CalcSize(GUIContent content) { return new Vector2(content.text.Length * fontSize * 0.6f, fontSize * 1.2f); }
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
	}

	public class GUIContent
	{
		public string text = string.Empty;
		public static GUIContent none { get { return new GUIContent(); } }
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
	}

	public static class GUI
	{
		/// <summary>One thing drawn this frame: its kind, its rect on screen, its text or texture name, and the text colour.</summary>
		public class Drawn
		{
			public string kind, text;
			public Rect rect;
			public Color color;
			public bool styled;
			public override string ToString() { return kind + " " + rect + " \"" + text + "\"" + (styled ? " " + color : string.Empty); }
		}

		public static List<Drawn> drawn = new List<Drawn>();
		public static Matrix4x4 matrix;
		public static Color color;
		public static GUISkin skin;
		static Vector2 group;

		internal static void ResetState()
		{
			matrix = Matrix4x4.identity;
			color = Color.white;
			skin = new GUISkin();
			group = new Vector2(0, 0);
		}

		static Rect Draw(string kind, Rect r, string text, GUIStyle style)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + group.x, r.y + group.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.x + group.x + r.width, r.y + group.y + r.height, 0));
			Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
			Color c = style == null ? color : style.normal.textColor;
			c.a *= color.a;
			drawn.Add(new Drawn { kind = kind, rect = screen, text = text, color = c, styled = style != null });
			return screen;
		}

		static string Name(Texture t) { return t == null ? string.Empty : t.name; }

		static bool Clicked(Rect screen)
		{
			return Input.GetMouseButtonUp(0) && screen.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		public static bool Button(Rect r, string text) { return Clicked(Draw("Button", r, text, null)); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Clicked(Draw("Button", r, text, style)); }
		public static bool Button(Rect r, Texture image) { return Clicked(Draw("Button", r, Name(image), null)); }
		public static void Label(Rect r, string text) { Draw("Label", r, text, null); }
		public static void Label(Rect r, string text, GUIStyle style) { Draw("Label", r, text, style); }
		public static void Label(Rect r, Texture image) { Draw("Label", r, Name(image), null); }
		public static void Box(Rect r, Texture image) { Draw("Box", r, Name(image), null); }
		public static void Box(Rect r, string text, GUIStyle style) { Draw("Box", r, text, style); }
		public static void Box(Rect r, GUIContent content, GUIStyle style) { Draw("Box", r, content.text, style); }
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode = ScaleMode.StretchToFill) { Draw("Texture", r, Name(image), null); }
		/// <summary>
		/// This only offsets later rects, with none of Unity's clipping; EndGroup resets to no
		/// offset instead of returning to an enclosing group.
		/// </summary>
		public static void BeginGroup(Rect r) { group = new Vector2(group.x + r.x, group.y + r.y); }
		public static void EndGroup() { group = new Vector2(0, 0); }
	}

	public enum KeyCode { Escape, P, V, UpArrow, DownArrow, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>What the player does in this frame, set by the host before each frame.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool mouseHeld, mouseDown, mouseUp;
		public static Vector3 mousePosition, acceleration;
		public static List<Touch> touches = new List<Touch>();

		internal static void Clear()
		{
			held.Clear(); down.Clear(); up.Clear(); touches.Clear();
			mouseHeld = mouseDown = mouseUp = false;
			acceleration = Vector3.zero;
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only button 0 is known here; any other button reads false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
