// Stand-in for Unity's Application, Time, Debug and Security: URLs and scripts given to the browser are
// recorded and printed (no browser is started), LoadLevel tells the host which level to load.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isWebPlayer { get { return false; } }
		public static bool isEditor { get { return false; } }
		public static bool runInBackground;
		public static string loadedLevelName = "";
		/// <summary>What OpenURL and ExternalEval were given, in order.</summary>
		public static readonly List<string> OpenedURLs = new List<string>(), Evaluated = new List<string>();

		internal static void Reset() { OpenedURLs.Clear(); Evaluated.Clear(); loadedLevelName = ""; }
		public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("OpenURL: " + url); }
		public static void ExternalEval(string script) { Evaluated.Add(script); Debug.Log("ExternalEval: " + script); }
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogException(Exception e) { Log(e.ToString()); }
	}

	public static class Security
	{
		public static bool PrefetchSocketPolicy(string ip, int atPort) { return true; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
