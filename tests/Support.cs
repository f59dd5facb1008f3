// What every test shares: a fresh engine and network state, and a wait on a condition with a time-out.
using System;
using System.Diagnostics;
using System.Threading;
using SmartFoxClientAPI;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected SmartFoxServer.Server server;

	protected GameTest()
	{
		Host.Reset();
		SmartFox.Connection = null;
		foreach (var f in typeof(SFSEvent).GetFields()) f.SetValue(null, null);
	}

	public virtual void Dispose()
	{
		if (server != null) server.Stop();
	}

	/// <summary>Starts the server stand-in on a free loopback port.</summary>
	protected int StartServer()
	{
		server = new SmartFoxServer.Server();
		return server.Start();
	}

	/// <summary>Runs frames until the condition holds; fails after the time-out.</summary>
	protected static void Until(Func<bool> condition, int timeoutMs = 5000)
	{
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
