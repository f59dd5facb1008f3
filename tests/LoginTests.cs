// W1, W2, W3: the sign-in screens (DB_LoginGUI, DB_Register) and the admin keys (DB_Management)
// on the stand-in engine, with the client replacement talking to the server stand-in.
using System.Collections;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SmartFoxClientAPI;
using UnityEngine;
using Xunit;

public class LoginTests : GameTest
{
	/// <summary>
	/// Kept exactly as the login screen prints it; Shows matches it as a substring of any element's
	/// text.
	/// </summary>
	const string Retry = "Pleaser retry..., or click on Register to create a new account";

	public LoginTests()
	{
		// the levels the sign-in screens load, as the scenes hold them
		Host.LevelLoader = level =>
		{
			if (level == "login") Make("Login", typeof(DB_LoginGUI));
			if (level == "character_select") Make("Register", typeof(DB_Register));
		};
	}

	/// <summary>
	/// Substring match over every element's text, so Shows("failed") is true for any message
	/// containing that word.
	/// </summary>
	static bool Shows(string text) { return Host.Gui.Any(e => e.text.Contains(text)); }

	// the login screen: IP and port typed, Connect, until the name and password fields show
	static void Connect(int port)
	{
		Until(() => Shows("Connect"));
		Host.Type("IP:", "127.0.0.1");
		Host.Type("Port:", port.ToString());
		Host.ClickButton("Connect");
		// The name field appears only once connected, so Connect returns connected, not just after
		// the click.
		Until(() => Host.Gui.Any(e => e.field == "Username:"));
	}

	static void Login(string name, string password)
	{
		Host.Type("Username:", name);
		Host.Type("Password:", password);
		Host.ClickButton("Login");
	}

	[Fact]
	public void W1_LoginConnectsAndLoadsTheWorld()
	{
		int port = StartServer();
		// The account is created over a separate connection before the login screen exists.
		Register(Connected(), "bob", "secret", "C", "M", "111111");
		Make("Login", typeof(DB_LoginGUI));
		Connect(port);
		Login("bob", "secret");
		Until(() => Shows("Your Login is correct!"));
		Until(() => Application.loadedLevelName == "Interstellar_QL");
		Assert.Equal("bob", SmartFox.Connection.myUserName);
		Assert.True(SmartFox.Connection.myUserId > 0);
		Assert.Equal("C", StaticSwitches.avatarType);
		Assert.Equal("111111", StaticSwitches.levelCode);
	}

	[Fact]
	public void W2_RegisterThenTheNewUserLogsIn()
	{
		int port = StartServer();
		Make("Login", typeof(DB_LoginGUI));
		Connect(port);
		Host.ClickButton("Register");
		// Waits for the field as well as the level, since the level name changes before the
		// register screen draws.
		Until(() => Application.loadedLevelName == "character_select" && Shows("New Username:"));
		Host.Type("New Username:", "alice");
		Host.Type("New Password:", "pw");
		Host.ClickButton("Female");
		Host.ClickButton("Alliance");
		Host.ClickButton("Register");
		Until(() => Application.loadedLevelName == "login");
		var sent = server.WaitForRequest("LIQ", "nwLg").Named;
		// Female and Alliance give av "B" and avG "F"; after login the avatar type is "B".
		Assert.Equal(new[] { "alice", "pw", "B", "F" }, new[] { sent["username"], sent["password"], sent["av"], sent["avG"] });
		Connect(port);
		Login("alice", "pw");
		Until(() => Application.loadedLevelName == "Interstellar_QL");
		Assert.Equal("B", StaticSwitches.avatarType);
	}

	[Fact]
	public void W3_AdminKeysSendTheResets()
	{
		StartServer();
		SmartFox.Connection = Connected();
		// DB_Template, the pattern the networked scripts start from, sits beside it and runs as well
		Make("Management", typeof(DB_Management), typeof(DB_Template));
		Host.Step();
		Host.KeyDown("right alt");
		Host.KeyDown("insert");
		// One Step per key so each press lands in its own frame while right alt and insert stay
		// held.
		foreach (string key in new[] { "f1", "f2", "f3", "f4", "f5" }) { Host.Press(key); Host.Step(); }
		foreach (string cmd in new[] { "rzall", "rzup", "rzgsi", "rzst", "rzvp" })
			Assert.NotNull(server.WaitForRequest("MIQ", cmd));
		// Exactly five: one reset per key, and neither script sends anything else.
		Assert.Equal(5, server.Requests.Count);
	}

	[Fact]
	public void Registration_TakenNameEmptyFieldAndBack()
	{
		int port = StartServer();
		Register(Connected(), "bob", "secret", "A", "M", "");
		Make("Login", typeof(DB_LoginGUI));
		Connect(port);
		Host.ClickButton("Register");
		Until(() => Shows("New Username:"));
		// Register with both fields empty; the server is not asked.
		Host.ClickButton("Register");
		Until(() => Shows("Some fields are empty, please complete!"));
		Host.Type("New Username:", "bob");
		Host.Type("New Password:", "other");
		Host.ClickButton("Male");
		Host.ClickButton("Horde");
		Host.ClickButton("Register");
		Until(() => Shows("This User Name already exists!"));
		Host.ClickButton("Back");
		Until(() => Application.loadedLevelName == "login" && Shows("Connect"));
	}

	[Fact]
	public void Login_WrongPasswordAndNoServer()
	{
		int port = StartServer();
		Register(Connected(), "bob", "secret", "A", "M", "");
		Make("Login", typeof(DB_LoginGUI));
		Connect(port);
		Login("bob", "wrong");
		Until(() => Shows(Retry));
		// A refused login loads no level.
		Assert.Equal("", Application.loadedLevelName);

		// no server: a loopback port that nothing listens on
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int closed = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		// Connection cleared so the new screen builds its own connection instead of reusing the
		// open one.
		Host.Reset();
		SmartFox.Connection = null;
		Make("Login", typeof(DB_LoginGUI));
		Until(() => Shows("Connect"));
		Host.Type("IP:", "127.0.0.1");
		Host.Type("Port:", closed.ToString());
		Host.ClickButton("Connect");
		Until(() => Shows("Connection to 127.0.0.1:" + closed + " failed") && Host.Gui.Any(e => e.field == "Port:"));

		// the form is back: a port that is no number leaves it there, the server's port connects
		Host.Type("Port:", "x");
		Host.ClickButton("Connect");
		// One frame for the click with "x"; the form must still be there for Connect to type into.
		Host.Step();
		Connect(port);
		Assert.False(Shows("failed"));

		// the connection lost: the form comes back with the message
		server.Stop();
		Until(() => Shows("Connection lost") && Host.Gui.Any(e => e.field == "Port:"));
	}

	[Fact]
	public void Registration_ShownAvatarPressedTwice()
	{
		int port = StartServer();
		Make("Login", typeof(DB_LoginGUI));
		Connect(port);
		Host.ClickButton("Register");
		Until(() => Shows("New Username:"));
		// the avatar shown from the start (male, Unitary) kept; Register, then Enter before the answer
		Host.Type("New Username:", "dave");
		Host.Type("New Password:", "pw");
		// Return pressed one frame after Register, before the answer; only one nwLg may go out.
		Host.ClickButton("Register");
		Host.Step();
		Host.Press("return");
		Until(() => Application.loadedLevelName == "login");
		Connect(port);
		Login("dave", "pw");
		Until(() => Application.loadedLevelName == "Interstellar_QL");
		// The default avatar gives type "A" and avG "M".
		Assert.Equal("A", StaticSwitches.avatarType);
		var sent = server.Requests.Where(r => r.Cmd == "nwLg").ToArray();
		Assert.Single(sent);
		Assert.Equal("M", sent[0].Named["avG"]);
	}
}
