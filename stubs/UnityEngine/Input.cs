// Stand-in for Unity's Input: the keys, mouse buttons, axes and mouse position that the host delivers.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, Insert, Home, End, PageUp, PageDown,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadEnter,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0, Mouse1, Mouse2, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>(), tapped = new HashSet<string>();
		static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3];
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		// Unity's key names: "f1", "right alt", "[4]", "up", "1", "joystick button 0"...
		internal static string Name(KeyCode key)
		{
			string n = key.ToString();
			if (n.StartsWith("Alpha")) return n.Substring(5);
			if (n.StartsWith("Keypad") && n.Length == 7) return "[" + n.Substring(6) + "]";
			if (n == "KeypadEnter") return "enter";
			if (n.StartsWith("JoystickButton")) return "joystick button " + n.Substring(14);
			n = n.Replace("Arrow", "").Replace("Control", "Ctrl");
			return Regex.Replace(n, "(?<=[a-z])(?=[A-Z0-9])", " ").ToLowerInvariant();
		}

		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); tapped.Clear(); axes.Clear();
			Array.Clear(buttons, 0, 3); Array.Clear(buttonsDown, 0, 3); mousePosition = Vector3.zero;
		}
		internal static void EndFrame()
		{
			down.Clear(); up.Clear(); Array.Clear(buttonsDown, 0, 3);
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
		internal static void SetButton(int b, bool pressed) { if (pressed && !buttons[b]) buttonsDown[b] = true; buttons[b] = pressed; }
		internal static void SetAxis(string name, float value) { axes[name] = value; }

		public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string name) { return down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string name) { return up.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }
		public static bool GetMouseButton(int b) { return buttons[b]; }
		public static bool GetMouseButtonDown(int b) { return buttonsDown[b]; }

		// An axis the host set, else the arrow and WASD keys.
		public static float GetAxis(string name)
		{
			float v;
			if (axes.TryGetValue(name, out v)) return v;
			if (name == "Horizontal") return (GetKey("right") || GetKey("d") ? 1 : 0) - (GetKey("left") || GetKey("a") ? 1 : 0);
			if (name == "Vertical") return (GetKey("up") || GetKey("w") ? 1 : 0) - (GetKey("down") || GetKey("s") ? 1 : 0);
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
		public static void MouseButton(int button, bool pressed) { Input.SetButton(button, pressed); }
		public static void MousePosition(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void Axis(string name, float value) { Input.SetAxis(name, value); }
	}
}
