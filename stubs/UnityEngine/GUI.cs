// Stand-in for the Unity engine's immediate-mode GUI: it draws nothing; it records each control an OnGUI draws
// (kind, absolute rect, text, style) and answers a click that falls in a control's absolute rect.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public string name { get; set; }
		public TextAnchor alignment { get; set; }
		public GUIStyleState normal { get; } = new GUIStyleState();
		public static GUIStyle none { get { return new GUIStyle(); } }
		public GUIStyle() { name = string.Empty; }
		public GUIStyle(string p_name) { name = p_name; }
		public GUIStyle(GUIStyle p_other) { name = p_other.name; alignment = p_other.alignment; normal.background = p_other.normal.background; }
		public static implicit operator GUIStyle(string p_name) { return GUI.skin.GetStyle(p_name); }
	}

	/// <summary>A skin answers every style name asked of it (missing art: each style is blank).</summary>
	public class GUISkin : Object
	{
		private readonly Dictionary<string, GUIStyle> m_styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// This stub creates and keeps a new blank style for any unknown name, unlike Unity, whose
		/// GetStyle logs a warning and returns the skin's error style.
		/// </summary>
		public GUIStyle GetStyle(string p_name)
		{
			GUIStyle style;
			if (!m_styles.TryGetValue(p_name ?? string.Empty, out style)) m_styles[p_name ?? string.Empty] = style = new GUIStyle(p_name);
			return style;
		}
	}

	public static class GUI
	{
		/// <summary>One control an OnGUI drew: kind, absolute rect, text, style.</summary>
		public sealed class Control
		{
			public string kind, text, style;
			public Rect rect;
			public override string ToString() { return kind + " " + rect + " \"" + (text ?? string.Empty).Replace("\n", "\\n") + "\" " + style; }
		}

		private static readonly GUISkin s_defaultSkin = new GUISkin();
		private static GUISkin s_skin;
		private static readonly Stack<KeyValuePair<Vector2, Rect>> s_groups = new Stack<KeyValuePair<Vector2, Rect>>();
		private static List<Control> s_drawing = new List<Control>();
		private static bool s_clickUsed;

		/// <summary>The controls the last frame's OnGUI calls drew.</summary>
		public static List<Control> Controls { get; private set; } = new List<Control>();
		public static GUISkin skin { get { return s_skin ?? s_defaultSkin; } set { s_skin = value; } }
		public static bool changed { get; set; }

		internal static void BeginFrame() { s_drawing = new List<Control>(); s_clickUsed = false; }
		internal static void BeginScript() { s_groups.Clear(); changed = false; s_skin = null; }
		internal static void EndFrame() { Controls = s_drawing; s_groups.Clear(); }
		internal static void Reset() { Controls = new List<Control>(); s_drawing = new List<Control>(); s_groups.Clear(); s_skin = null; }

		private static Vector2 Offset { get { return s_groups.Count == 0 ? Vector2.zero : s_groups.Peek().Key; } }

		private static Rect Record(string p_kind, Rect p_rect, string p_text, GUIStyle p_style)
		{
			Vector2 o = Offset;
			Rect abs = new Rect(p_rect.x + o.x, p_rect.y + o.y, p_rect.width, p_rect.height);
			s_drawing.Add(new Control { kind = p_kind, rect = abs, text = p_text, style = p_style == null ? string.Empty : p_style.name });
			return abs;
		}

		private static bool Hit(Rect p_abs)
		{
			if (s_clickUsed || !Input.s_click.HasValue) return false;
			Vector2 click = Input.s_click.Value;
			if (!p_abs.Contains(click)) return false;
			foreach (KeyValuePair<Vector2, Rect> g in s_groups) if (!g.Value.Contains(click)) return false;
			s_clickUsed = true;
			return true;
		}

		public static void Box(Rect p_rect, string p_text) { Record("box", p_rect, p_text, skin.GetStyle("box")); }
		public static void Box(Rect p_rect, string p_text, GUIStyle p_style) { Record("box", p_rect, p_text, p_style); }
		public static void Label(Rect p_rect, string p_text) { Record("label", p_rect, p_text, skin.GetStyle("label")); }
		public static void Label(Rect p_rect, string p_text, GUIStyle p_style) { Record("label", p_rect, p_text, p_style); }
		public static void DrawTexture(Rect p_rect, Texture p_texture) { Record("texture", p_rect, p_texture == null ? null : p_texture.name, null); }

		public static bool Button(Rect p_rect, string p_text) { return Button(p_rect, p_text, skin.GetStyle("button")); }
		public static bool Button(Rect p_rect, string p_text, GUIStyle p_style) { return Hit(Record("button", p_rect, p_text, p_style)); }
		public static bool Button(Rect p_rect, Texture p_image, GUIStyle p_style)
		{
			return Hit(Record("button", p_rect, p_image == null ? string.Empty : "[" + p_image.name + "]", p_style));
		}

		public static int Toolbar(Rect p_rect, int p_selected, string[] p_texts, GUIStyle p_style)
		{
			float w = p_rect.width / Math.Max(1, p_texts.Length);
			int result = p_selected;
			for (int i = 0; i < p_texts.Length; i++)
			{
				Rect segment = new Rect(p_rect.x + i * w, p_rect.y, w, p_rect.height);
				if (Hit(Record(i == p_selected ? "toolbar*" : "toolbar", segment, p_texts[i], p_style)) && i != p_selected)
				{
					result = i;
					changed = true;
				}
			}
			return result;
		}

		public static float HorizontalSlider(Rect p_rect, float p_value, float p_left, float p_right)
		{
			Rect abs = Record("slider", p_rect, p_value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), skin.GetStyle("horizontalslider"));
			if (!Hit(abs)) return p_value;
			changed = true;
			return p_left + (Input.s_click.Value.x - abs.x) / abs.width * (p_right - p_left);
		}

		public static void BeginGroup(Rect p_rect)
		{
			Vector2 o = Offset;
			Rect abs = new Rect(p_rect.x + o.x, p_rect.y + o.y, p_rect.width, p_rect.height);
			s_groups.Push(new KeyValuePair<Vector2, Rect>(new Vector2(abs.x, abs.y), abs));
		}
		public static void BeginGroup(Rect p_rect, string p_text, GUIStyle p_style)
		{
			Rect abs = Record("group", p_rect, p_text, p_style);
			s_groups.Push(new KeyValuePair<Vector2, Rect>(new Vector2(abs.x, abs.y), abs));
		}
		public static void EndGroup() { if (s_groups.Count > 0) s_groups.Pop(); }

		// A scroll view offsets its content by the scroll position; it does not clip it, so that the host can click
		// every item (it cannot drag the view).
		public static Vector2 BeginScrollView(Rect p_position, Vector2 p_scroll, Rect p_view, bool p_alwaysHorizontal, bool p_alwaysVertical)
		{
			Vector2 o = Offset;
			Rect everything = new Rect(float.MinValue / 2, float.MinValue / 2, float.MaxValue, float.MaxValue);
			s_groups.Push(new KeyValuePair<Vector2, Rect>(new Vector2(o.x + p_position.x - p_scroll.x, o.y + p_position.y - p_scroll.y), everything));
			return p_scroll;
		}
		public static void EndScrollView() { EndGroup(); }
	}
}
