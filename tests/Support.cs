// What every test shares: a fresh engine and network state, and a wait on a condition with a time-out.
using System;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using SmartFoxClientAPI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Engine and network state are static, which is why the assembly turns off parallel tests. Every
/// test starts from a reset Host, no connection and no SFSEvent handlers.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected SmartFoxServer.Server server;

	protected GameTest()
	{
		Host.Reset();
		SmartFox.Connection = null;
		// Every public static field of SFSEvent is nulled, so scripts from an earlier test get no
		// events.
		foreach (var f in typeof(SFSEvent).GetFields()) f.SetValue(null, null);
	}

	public virtual void Dispose()
	{
		// There is no server when the test never called StartServer.
		if (server != null) server.Stop();
	}

	/// <summary>Starts the server stand-in on a free loopback port.</summary>
	protected int StartServer()
	{
		server = new SmartFoxServer.Server();
		return server.Start();
	}

	/// <summary>A client of the server stand-in, in queue mode as the game's, connected.</summary>
	protected SmartFoxClient Connected()
	{
		SmartFoxClient c = new SmartFoxClient(false) { runInQueueMode = true };
		c.Connect("127.0.0.1", server.Port);
		Until(c.IsConnected);
		return c;
	}

	/// <summary>Registers a user as the registration screen does (LIQ/nwLg).</summary>
	protected void Register(SmartFoxClient c, string name, string password, string av, string avG, string leCo)
	{
		c.SendXtMessage("LIQ", "nwLg", new Hashtable { { "username", name }, { "password", password }, { "av", av }, { "avG", avG }, { "leCo", leCo } }, "json");
		// Waits until the server has seen this registration, so a login sent after it cannot
		// overtake it.
		Assert.NotNull(server.WaitForRequest(r => r.Cmd == "nwLg" && r.Named["username"] == name));
	}

	/// <summary>A client signed in as that user, registered first unless it is "empty" (the way to registration).</summary>
	protected SmartFoxClient SignIn(string name, string av = "A", string avG = "M", string leCo = "")
	{
		SmartFoxClient c = Connected();
		// "empty" skips registration and logs in with "empty" as its password.
		if (name != "empty") Register(c, name, "pw", av, avG, leCo);
		c.Login("Interstellar_QL", name, name == "empty" ? "empty" : "pw");
		Until(() => c.myUserName == name);
		return c;
	}

	/// <summary>Runs frames until the condition holds; fails after the time-out.</summary>
	protected static void Until(Func<bool> condition, int timeoutMs = 5000)
	{
		// Real time with a 5 ms pause per frame, since replies arrive over the socket. Frames
		// counts simulated time instead.
		Stopwatch watch = Stopwatch.StartNew();
		while (!condition())
		{
			Assert.True(watch.ElapsedMilliseconds < timeoutMs, "condition not met in time");
			Host.Step();
			Thread.Sleep(5);
		}
	}

	/// <summary>A new object in the scene with the given components.</summary>
	protected static GameObject Make(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}
}
