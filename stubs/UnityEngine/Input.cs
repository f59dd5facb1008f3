// Stand-in for Unity's Input: the keys, mouse buttons, axes and mouse position that the host delivers.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow, DownArrow, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, F1, F2, F3, F4,
		RightShift, LeftShift, RightAlt, LeftAlt, JoystickButton0, JoystickButton1
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), tapped = new HashSet<string>();
		internal static readonly bool[] buttons = new bool[3];
		public static Vector3 mousePosition;
		static Vector3 lastMousePosition;

		// Unity's key names: "f1", "right alt", "[4]", "up", "joystick button 0"...
		internal static string Name(KeyCode key)
		{
			string n = key.ToString();
			if (n.StartsWith("Keypad") && n.Length == 7) return "[" + n.Substring(6) + "]";
			if (n.StartsWith("JoystickButton")) return "joystick button " + n.Substring(14);
			n = n.Replace("Arrow", "");
			return Regex.Replace(n, "(?<=[a-z])(?=[A-Z0-9])", " ").ToLowerInvariant();
		}

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); tapped.Clear();
			Array.Clear(buttons, 0, 3); mousePosition = lastMousePosition = Vector3.zero;
		}
		internal static void EndFrame()
		{
			down.Clear(); up.Clear();
			lastMousePosition = mousePosition;
			foreach (string k in tapped) { held.Remove(k); up.Add(k); }
			tapped.Clear();
		}
		internal static void Set(string key, bool pressed)
		{
			key = key.ToLowerInvariant();
			if (pressed && held.Add(key)) down.Add(key);
			if (!pressed && held.Remove(key)) up.Add(key);
		}
		internal static void Tap(string key) { Set(key, true); tapped.Add(key.ToLowerInvariant()); }

		/// <summary>
		/// A key name that is not known gives false in this stub, unlike Unity, which throws an
		/// ArgumentException.
		/// </summary>
		public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return up.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		public static bool GetMouseButton(int b) { return buttons[b]; }

		// the axes from the arrow and WASD keys, and from the mouse's move in this frame
		public static float GetAxis(string name)
		{
			if (name == "Mouse X") return (mousePosition.x - lastMousePosition.x) * 0.1f;
			if (name == "Mouse Y") return (mousePosition.y - lastMousePosition.y) * 0.1f;
			// The value jumps straight to -1, 0 or 1 here, whereas Unity's default Horizontal and
			// Vertical axes ramp toward it over several frames.
			if (name == "Horizontal") return (GetKey("right") || GetKey("d") ? 1 : 0) - (GetKey("left") || GetKey("a") ? 1 : 0);
			if (name == "Vertical") return (GetKey("up") || GetKey("w") ? 1 : 0) - (GetKey("down") || GetKey("s") ? 1 : 0);
			// An axis name that is not set up gives 0 in this stub, unlike Unity, which throws.
			return 0;
		}
	}

	public static partial class Host
	{
		/// <summary>A key goes down (held until KeyUp), by Unity's name such as "f1", "right alt", "[4]".</summary>
		public static void KeyDown(string key) { Input.Set(key, true); KeyEvent(key); }
		public static void KeyUp(string key) { Input.Set(key, false); }
		/// <summary>A key pressed for one frame.</summary>
		public static void Press(string key) { Input.Tap(key); KeyEvent(key); }
		static void KeyEvent(string key)
		{
			Event.current = new Event { type = EventType.KeyDown, character = key == "return" || key == "enter" ? '\n' : key.Length == 1 ? key[0] : '\0' };
		}
		public static void MouseButton(int button, bool pressed) { Input.buttons[button] = pressed; }
		public static void MousePosition(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
	}
}
