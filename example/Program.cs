// The start: does Unity's (the host's) part and no more. It builds the login scene, runs the player loop at
// 50 frames a second, prints what the GUI shows when it changes, and applies typed commands between frames:
//   click <label>           click the GUI button with that label        e.g. click Connect
//   type <field:> <text>    type into the field of the row with that label (or #n)   e.g. type IP: 127.0.0.1
//   key <name>              press a key (Unity's name)                   e.g. key return
//   quit                    (end of input quits too)
// When the game loads a level it builds that scene: character_select (DB_Register) and login (DB_LoginGUI);
// any other level is announced and the loop goes on.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	static readonly ConcurrentQueue<string> commands = new ConcurrentQueue<string>();

	public static void Main()
	{
		Host.LevelLoader = BuildLevel;
		BuildLevel("login");

		Thread input = new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) commands.Enqueue(line);
			commands.Enqueue("quit");
		});
		input.IsBackground = true;
		input.Start();

		Stopwatch clock = Stopwatch.StartNew();
		string shown = null;
		for (long frame = 1; ; frame++)
		{
			string command;
			while (commands.TryDequeue(out command))
			{
				if (!Apply(command.Trim()))
				{
					Host.Quit();
					return;
				}
			}
			Host.Step(0.02f);

			string gui = string.Join("\n", Host.Gui.Where(e => e.text.Length > 0 || e.field != null).Select(e => "  " + e));
			if (gui != shown)
			{
				shown = gui;
				Console.WriteLine("---- GUI ----\n" + (gui.Length > 0 ? gui : "  (nothing drawn)"));
			}
			int wait = (int)(frame * 20 - clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
		}
	}

	static void BuildLevel(string level)
	{
		Console.WriteLine("==== level " + level + " ====");
		if (level == "login") new GameObject("Login").AddComponent<DB_LoginGUI>();
		else if (level == "character_select") new GameObject("Register").AddComponent<DB_Register>();
		else Console.WriteLine("(the scene of " + level + " is not written here: the loop goes on)");
	}

	// Applies one typed command; false: quit.
	static bool Apply(string command)
	{
		int space = command.IndexOf(' ');
		string verb = space < 0 ? command : command.Substring(0, space);
		string rest = space < 0 ? string.Empty : command.Substring(space + 1).Trim();
		switch (verb)
		{
			case "": return true;
			case "quit": return false;
			case "click": Host.ClickButton(rest); return true;
			case "key": Host.Press(rest); return true;
			case "type":
				int end = rest.StartsWith("#") ? rest.IndexOf(' ') : rest.IndexOf(':') + 1;
				if (end <= 0) end = rest.Length;
				Host.Type(rest.Substring(0, end).Trim(), rest.Substring(end).TrimStart());
				return true;
		}
		Console.WriteLine("commands: click <label> | type <field:> <text> | key <name> | quit");
		return true;
	}
}
