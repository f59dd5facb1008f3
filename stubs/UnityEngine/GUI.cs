// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, Event, GUIStyle, GUISkin, Screen): what OnGUI draws
// is recorded each frame (kind, rect, text) for the host to show; a click that the host delivers on a button's
// label makes that button return true once; text typed into a field (named by the label on its row) is what it returns.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIElement
	{
		public string kind, text, field;
		public Rect rect;
		public override string ToString() { return field == null ? "[" + kind + "] " + text : "[" + kind + " " + field + "] " + text; }
	}

	public class GUIStyle { }
	public class GUISkin : Object { }

	public enum EventType { MouseDown, MouseUp, KeyDown, KeyUp, Repaint, Layout }

	public class Event
	{
		public EventType type = EventType.Repaint;
		public char character;
		public static Event current = new Event();
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color contentColor = Color.white;
		public static int depth;
		public delegate void WindowFunction(int id);

		internal static List<GUIElement> drawing = new List<GUIElement>();
		internal static List<GUIElement> shown = new List<GUIElement>();
		internal static readonly List<string> clicks = new List<string>();
		internal static readonly Dictionary<string, string> typed = new Dictionary<string, string>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;

		internal static void Reset()
		{
			drawing.Clear(); shown = new List<GUIElement>(); clicks.Clear(); typed.Clear(); groups.Clear();
			offset = Vector2.zero; Event.current = new Event();
		}
		internal static void BeginFrame() { drawing = new List<GUIElement>(); }
		internal static void BeginBehaviour() { groups.Clear(); offset = Vector2.zero; depth = 0; }
		internal static void EndFrame()
		{
			shown = drawing;
			clicks.Clear();
			typed.Clear();
			Event.current = new Event();
		}

		static GUIElement Record(string kind, Rect r, string text)
		{
			GUIElement e = new GUIElement { kind = kind, rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height), text = text ?? "" };
			drawing.Add(e);
			return e;
		}

		static string Field(string kind, Rect r, string text, int maxLength, string shownText)
		{
			GUIElement label = drawing.LastOrDefault(e => e.kind == "Label" && e.rect.y == r.y + offset.y);
			string name = label == null ? "#" + drawing.Count(e => e.field != null) : label.text.Trim();
			string value;
			if (typed.TryGetValue(name, out value))
			{
				typed.Remove(name);
				text = maxLength >= 0 && value.Length > maxLength ? value.Substring(0, maxLength) : value;
			}
			Record(kind, r, shownText ?? text).field = name;
			return text;
		}

		static bool Clicked(string kind, Rect r, string text)
		{
			Record(kind, r, text);
			if (!clicks.Contains(text ?? "")) return false;
			clicks.Remove(text ?? "");
			return true;
		}

		public static void Label(Rect r, string text) { Record("Label", r, text); }
		public static void Label(Rect r, string text, GUIStyle style) { Record("Label", r, text); }
		public static void Box(Rect r, string text) { Record("Box", r, text); }
		public static void Box(Rect r, string text, GUIStyle style) { Record("Box", r, text); }
		public static void Box(Rect r, Texture image) { Record("Box", r, image == null ? "" : image.name); }
		public static bool Button(Rect r, string text) { return Clicked("Button", r, text); }
		public static bool Button(Rect r, string text, GUIStyle style) { return Clicked("Button", r, text); }
		public static string TextField(Rect r, string text) { return Field("TextField", r, text, -1, null); }
		public static string TextField(Rect r, string text, int maxLength) { return Field("TextField", r, text, maxLength, null); }
		public static string PasswordField(Rect r, string password, char maskChar, int maxLength)
		{
			string value = Field("PasswordField", r, password, maxLength, null);
			drawing.Last().text = new string(maskChar, value.Length);
			return value;
		}

		public static void BeginGroup(Rect r)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + r.x, offset.y + r.y);
		}
		public static void EndGroup() { if (groups.Count > 0) offset = groups.Pop(); }

		public static Rect Window(int id, Rect r, WindowFunction func, string text, GUIStyle style)
		{
			Record("Window", r, text);
			BeginGroup(r);
			func(id);
			EndGroup();
			return r;
		}
	}

	public static class GUILayout
	{
		static Rect area;
		static float next;

		static Rect NextRect()
		{
			Rect r = new Rect(area.x, area.y + next, area.width, 20);
			next += 22;
			return r;
		}
		public static void BeginArea(Rect r) { area = r; next = 0; }
		public static void EndArea() { }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void Label(string text) { GUI.Label(NextRect(), text); }
		public static bool Button(string text) { return GUI.Button(NextRect(), text); }
	}

	public static partial class Host
	{
		/// <summary>A click on the GUI button with this label in the next frame (dropped if no such button is drawn).</summary>
		public static void ClickButton(string label) { GUI.clicks.Add(label); }

		/// <summary>Types text into the field named by the label on its row (or "#n", the n-th field), in the next frame.</summary>
		public static void Type(string field, string text) { GUI.typed[field] = text; }

		/// <summary>What the GUI showed in the last frame.</summary>
		public static IList<GUIElement> Gui { get { return GUI.shown; } }
	}
}
